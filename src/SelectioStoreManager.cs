/*
 * Runs a weapon store screen: categories hold StoreItem buttons, and the chosen item fills shared
 * name, price, stat and image widgets. Ownership is a PlayerPrefs int of 1 under the item's name,
 * and cash is the TotalCash int, redrawn every frame. PurchaseItem either marks the item owned and
 * deducts the price or opens the popup as a not-enough-gold warning. equipeItem passes an owned
 * item's id to the game manager and hides the parent object.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class StoreMainItems
{
    public string name;
    public GameObject item;
    public StoreItem[] subItems;
}
public class SelectioStoreManager : MonoBehaviour
{
    public StoreMainItems[] items;
    public Text ObjName;
    public Text ObjHealth;
    public Text ObjPrice;
    public static SelectioStoreManager instance;
    StoreItem currentItem;
    
    public Text totalEarningShow;
    public Text itemName;
    public Text itemPrice;
    public Slider itemDamage, itemAttackSpped;
    public Image itemImage;
    
    public Button btn_Purchased;
    public Button btn_itemSelected;
    public GameObject itemLockImage;
    
    public Sprite itemSelectedBg;
    
    public GameObject inAppStore;    
    public GameObject purchaseDialogue;

    public int equiped_id;

    private void Awake()
    {
        // Wired in Awake, so the buy button acts on whichever item InitItem last set as current.
        btn_Purchased.onClick.AddListener(PurchaseItem);
    }
    // Start is called before the first frame update
    void Start()
    {
        InitStoreManager(0);
    }

    // Update is called once per frame
    void Update()
    {
        totalEarningShow.text = PlayerPrefs.GetInt("TotalCash").ToString();
    }
    public void InitStoreManager(int index)
    {
        // Every category is shown with its first child hidden and its sub-items off; then only the
        // chosen category's first child and sub-items are turned back on.
        foreach (StoreMainItems item in items)
        {
            item.item.SetActive(true);
            foreach (StoreItem g in item.subItems)
            {
                g.gameObject.SetActive(false);
            }
            item.item.transform.GetChild(0).gameObject.SetActive(false);
        }        
        items[index].item.transform.GetChild(0).gameObject.SetActive(true);

        // InitItem runs for each sub-item in turn, so the last one in the array ends up current in
        // the detail widgets; an index outside items throws.
        foreach (StoreItem g in items[index].subItems)
        {
            g.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            g.gameObject.SetActive(true);
            InitItem(g);
        }
    }

    public void InitItem(StoreItem item)
    {
        currentItem = item;
        itemName.text = currentItem.itemName;
        itemPrice.text = currentItem.itemPrice.ToString();
        itemDamage.value = currentItem.itemDamage;
        itemAttackSpped.value = currentItem.itemAttackSpped;
        itemImage.sprite = currentItem.itemImage.sprite;
        SetPurchasedButtonStatus(item.itemName);
    }
    void SetPurchasedButtonStatus(string key)
    {
        // An unset key reads as 0, so an item counts as owned only once a purchase has stored 1
        // under its name; items sharing a name share ownership.
        if (PlayerPrefs.GetInt(key).Equals(1))
        {
            btn_Purchased.gameObject.SetActive(false);
            btn_itemSelected.gameObject.SetActive(true);
            itemLockImage.SetActive(false);
            itemPrice.text = "Owned";
        }
        else
        {
            btn_Purchased.gameObject.SetActive(true);
            btn_itemSelected.gameObject.SetActive(false);
            itemPrice.text = currentItem.itemPrice.ToString();
            itemLockImage.SetActive(true);
        }
    }
    public void PurchaseItem()
    {
        int totalCash = PlayerPrefs.GetInt("TotalCash");
        int itemCash = currentItem.itemPrice;
        string keyString = currentItem.itemName;
       
        // Example: 500 cash and a 300 price store 1 under the name and leave 200; with 250 cash
        // the warning popup opens and nothing is saved.
        if (totalCash >= itemCash)
        {
            PlayerPrefs.SetInt(keyString, 1);
            totalCash -= itemCash;
            PlayerPrefs.SetInt("TotalCash", totalCash);
            // Redrawing the current item flips the buttons to the owned state and shows Owned in
            // place of the price.
            InitItem(currentItem);
        }
        else
        {
            purchaseDialogue.GetComponent<PurchasingPopUp>().isPurchase = false;
            purchaseDialogue.SetActive(true);
        }
    }

    void PurchaseItemConfirmation()
    {
        purchaseDialogue.GetComponent<PurchasingPopUp>().isPurchase = true;
        purchaseDialogue.SetActive(true);
    }   
   
    public void equipeItem()
    {
        string keyString = currentItem.itemName;
        if (PlayerPrefs.GetInt(keyString).Equals(1))
        {
            equiped_id = currentItem.equiped_id;
			CustomGameManager.Instance.setWeapon(equiped_id);
            print("Item Equiped with Id : " + equiped_id);
        }
        else
        {
            print("Item Not Purchased");
        }
        // The parent object is hidden whether or not the item was owned.
        this.gameObject.transform.parent.gameObject.SetActive(false);
    }
}
