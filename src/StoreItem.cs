/*
 * A store entry button holding one weapon's name, stats, price, image and equip id; clicking it
 * hands the entry to the store manager found at Awake, which copies these fields into its detail
 * view.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class StoreItem : MonoBehaviour
{
    public string itemName;
    public float itemDamage;
    public float itemAttackSpped;
    public int itemPrice;
    public Image itemImage;

    SelectioStoreManager myManager;

    Button btn_StoreItem;
    public int equiped_id;
	
    private void Awake()
    {
        // Takes the first SelectioStoreManager in the scene; if none exists, a click throws.
        myManager = FindObjectOfType<SelectioStoreManager>();
        btn_StoreItem = GetComponent<Button>();
        btn_StoreItem.onClick.AddListener(OnItem);        
    }

    // Start is called before the first frame update
    void Start()
    {
        Init();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Init()
    {
        
    }
    void OnItem()
    {
        myManager.InitItem(this);
    }

   
}
