/*
 * Holds shop weapon data and shows the selected item's stats, price and ownership. chooseItem
 * records a PlayerPrefs key prefix and a price, updatePram records the index and shows either the
 * price or the start button, and unLockItem later buys the recorded item. Ownership is stored as 1
 * under prefix plus index, for example unlockedMelee2, and a purchase is deducted from TotalCash.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Welsalin
{
    /// <summary>
    /// Serializable so arrays of it can be filled in the Inspector.
    /// </summary>
    [System.Serializable]

    public class GameMeleeWeaponType
    {


        public string meleeWeapon_name;
        public float meleeWeapon_health;
        public int meleeWeapon_attackSpeed;
        [TextArea]
        public string description;
        public int meleeWeapon_price;

        public GameObject objBtn;
        public GameObject objectOnDisplay;
        public GameObject objOnScene;
    }

    [System.Serializable]

    public class GameWeaponType
    {


        public string weapon_name;
        public float weapon_health;
        [TextArea]
        public string description;
        public int weapon_price;

        public GameObject objectOnDisplay;
        public GameObject objOnScene;
        public Image itemLock;
    }



    public class ItemListController : MonoBehaviour
    {

        public GameMeleeWeaponType[] meleeWeaponType;
        public GameWeaponType[] gameWeaponType;



        public GameObject subItemsPanel;
        public Text selectedWeaponName;

        public Text selectedWeaponHealth, selectedWeaponDescription, selectedWeaponPrice;
        public Slider selectedDamage, selectedAttack;



        /// <summary>
        /// Picks the key prefix. The flags are checked in the order melee, weapon, man, and if none
        /// is set the previous prefix stays.
        /// </summary>
        public bool isMelee, isWeapon, isMan;

        public Text itemPrice;
        public Button start;
        public GameObject purchaseConfirmation;


        public static ItemListController instance;


        /// <summary>
        /// Clears and then always assigns instance, so each controller that starts replaces the
        /// previous one.
        /// </summary>
        void Start()
        {

            instance = null;
            if (instance == null)
            {
                instance = this;
            }

        }

        // Update is called once per frame
        void Update()
        {

        }


        public void listItemButtonOn(int subPanel)
        {


        }


        /// <summary>
        /// index must be within meleeWeaponType. updatePram runs last because it records index and
        /// reads the prefix set above.
        /// </summary>
        public void chooseItem(int index)
        {


            if (isMelee)
            {
                itemPublicKey = "unlockedMelee";

                itemPublicPrice = meleeWeaponType[index].meleeWeapon_price;
            }
            else if (isWeapon)
            {
                itemPublicKey = "unlockedWeapon";

                itemPublicPrice = meleeWeaponType[index].meleeWeapon_price;
            }
            else if (isMan)
            {
                itemPublicKey = "unlockedMan";

                itemPublicPrice = meleeWeaponType[index].meleeWeapon_price;
            }

            print("Public Key : " + itemPublicKey + " Public price : " + itemPublicPrice);


            selectedWeaponName.text = meleeWeaponType[index].meleeWeapon_name.ToString();
            selectedDamage.value = meleeWeaponType[index].meleeWeapon_health;
            selectedAttack.value = meleeWeaponType[index].meleeWeapon_attackSpeed;
            selectedWeaponPrice.text = meleeWeaponType[index].meleeWeapon_price.ToString();



            updatePram(index, itemPublicPrice);




        }




        /// <summary>
        /// Only updates the display; the key, index and price used by unLockItem still come from
        /// the last chooseItem.
        /// </summary>
        public void chooseWeaponItem(int index)
        {


            selectedWeaponName.text = gameWeaponType[index].weapon_name.ToString();
            selectedWeaponHealth.text = gameWeaponType[index].weapon_health.ToString();
            selectedWeaponDescription.text = gameWeaponType[index].description.ToString();
            selectedWeaponPrice.text = gameWeaponType[index].weapon_price.ToString();




            itemPrice.text = gameWeaponType[index].weapon_price.ToString();
        }

        public void buyConfirmation()
        {
            purchaseConfirmation.SetActive(true);

        }





        /// <summary>
        /// Shared state between selection and purchase, so chooseItem must run before unLockItem.
        /// </summary>
        int itemPublicIndex;
        string itemPublicKey;
        int itemPublicPrice;

        public void unLockItem()
        {
            unlockWithParam(itemPublicKey, itemPublicIndex, itemPublicPrice);
        }


        /// <summary>
        /// An owned item opens the popup in purchased mode. Otherwise cash must strictly exceed the
        /// price: with 500 cash an item priced 500 is refused, while with 600 cash the item is
        /// bought and 100 remains.
        /// </summary>
        void unlockWithParam(string itemKey, int itemIndex, int itemPrice)
        {


            if (PlayerPrefs.GetInt(itemKey + itemIndex) == 1)
            {
                purchaseConfirmation.GetComponent<PurchasingPopUp>().isPurchase = true;
                purchaseConfirmation.SetActive(true);
                print("is Equiped");
            }
            else
            {

                if (PlayerPrefs.GetInt("TotalCash") > itemPrice)
                {
                    print(".............Item Key : " + itemKey + " itemPrice price : " + itemPrice);

                    print("Unlockedddd");
                    PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - itemPrice);
                    PlayerPrefs.SetInt(itemKey + itemIndex, 1);
                    // Redraws the panel, which now shows the item as equipped with the start
                    // button visible.
                    updatePram(itemIndex, itemPrice);

                }
                else
                {

                    print("else.............itemKey Key : " + itemKey + " itemPrice price : " + itemPrice);
                    purchaseConfirmation.GetComponent<PurchasingPopUp>().isPurchase = false;
                    purchaseConfirmation.SetActive(true);
                    print("Not Enough cash");
                }


            }




        }





        /// <summary>
        /// Records index for unLockItem, then reads the ownership flag (default 0) under the
        /// current prefix plus index.
        /// </summary>
        public void updatePram(int index, int currentPrice)
        {
            itemPublicIndex = index;
            print(index + "value of i" + currentPrice + "Value of Price Player Prefs is " + PlayerPrefs.GetInt(itemPublicKey));

            if (PlayerPrefs.GetInt(itemPublicKey + index, 0) == 1)
            {

                selectedWeaponPrice.text = "Equiped".ToString();
                start.gameObject.SetActive(true);
                print("If statement");

            }
            else
            {



                selectedWeaponPrice.text = currentPrice.ToString();
                start.gameObject.SetActive(false);
                print("else statement");
            }

            print("Tortal game cash in ItemList " + PlayerPrefs.GetInt("TotalCash"));
        }
    }
}
