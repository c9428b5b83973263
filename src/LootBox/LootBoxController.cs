/*
 * Serializable gift settings feed a trigger-activated loot box. Start picks the key and amount
 * once from the inspector's gift type, and the box registers with a LootBoxScreen while the player
 * stands in its trigger. GiveGiftToUser applies the reward to PlayerPrefs through
 * GameConfigurationLoot and closes the screen. isOpened stops an opened box from registering
 * again.
 */
using UnityEngine;

namespace LootBox
{
    [System.Serializable]
    public class GameCurrency
    {
        public string gameCurrencyKey;
        public int min_CurrenyLimit,max_CurrencyLimit;
    }

    [System.Serializable]
    public class GameWeapon
    {
        public string gameWeaponKey;
        public int weaponIndex;

    }

    [System.Serializable]
    public class GameGrenade
    {

        public string gameGrenadeKey;
        public int min_GrenadeLimit, max_GrenadeLimit;
    }

    [System.Serializable]
    public class GameGifts
    {
        public GameCurrency digitalCurrency;
        public GameWeapon weapon;
        public GameGrenade grenade;
        public PlayerHealth health;
    }

    [System.Serializable]
    public class PlayerHealth
    {
        public string playerHealthKey;
        public int min_LimitHealth, max_LimitHealth;
    }


    public class LootBoxController : MonoBehaviour
    {

        public GameGifts gifts;
        string giftKey;
        int giftValue;
        bool isOpened;

        [SerializeField]
        GiftType gift;

        [SerializeField]
        Sprite spr_gift;

        [SerializeField]
        Animator anim_Box;
        [SerializeField]
        LootBoxScreen looBoxScreen;

        // Use this for initialization
        void Awake()
        {
           
        }

        void Start()
        {
            InitBox();
        }

        public GiftType GetGiftType()
        {
            return gift;
        }

        void InitBox()
        {
            // The amount is rolled once at Start, not when the box opens. Unity's integer
            // Random.Range excludes its maximum, so limits 10 and 20 give 10 to 19. Currency is
            // stored under the fixed key "TotalCash" rather than gameCurrencyKey.
            switch (GetGiftType())
            {
                case GiftType.DigitalCurrency:

                    SetGiftAttributes("TotalCash", Random.Range(gifts.digitalCurrency.min_CurrenyLimit, gifts.digitalCurrency.max_CurrencyLimit));
                    break;

                case GiftType.GameWeapon:
                    // Weapon gifts store the configured index as the value instead of rolling one.
                    SetGiftAttributes(gifts.weapon.gameWeaponKey, gifts.weapon.weaponIndex);
                    break;

                case GiftType.GameGrenade:
                    SetGiftAttributes(gifts.grenade.gameGrenadeKey, Random.Range(gifts.grenade.min_GrenadeLimit, gifts.grenade.max_GrenadeLimit));
                    break;

                case GiftType.Health:
                    SetGiftAttributes(gifts.health.playerHealthKey, Random.Range(gifts.health.min_LimitHealth, gifts.health.max_LimitHealth));
                    break;

            }
        }

        void SetGiftAttributes(string key, int val)
        {
            giftKey = key;
            giftValue = val;
        }

        public void GiveGiftToUser()
        {
            isOpened = true;
            PlayOpenBoxAnimation();
            // Currency and grenade amounts are added to the stored value and clamped at zero.
            // Weapon and health gifts write nothing here.
            switch (GetGiftType())
            {
                case GiftType.DigitalCurrency:
                    GameConfigurationLoot.SetVariableIntegerGameKeyValue(giftKey, giftValue);
                    break;
                case GiftType.GameWeapon:
                    break;
                case GiftType.GameGrenade:
                    GameConfigurationLoot.SetVariableIntegerGameKeyValue(giftKey, giftValue);
                    break;
                case GiftType.Health:
                    break;

            }
            // Closing goes through whichever LootBoxScreen FindObjectOfType returns, not the
            // serialized looBoxScreen field.
            FindObjectOfType<LootBoxScreen>().OnCancel();

        }

        void PlayOpenBoxAnimation()
        {
            // Enabling the Animator starts the open animation. The object of the first child
            // ParticleSystem is hidden, and this component is disabled.
            anim_Box.enabled = true;
            transform.GetComponentInChildren<ParticleSystem>().gameObject.SetActive(false);
            enabled = false;
        }
        public bool GetBoxStatus()
        {
            return isOpened;
        }

        void OnTriggerEnter(Collider col)
        {
            // A box registers only for a collider tagged Player and only while unopened, which
            // makes the screen's open button appear for it.
            if (col.tag.Equals("Player") && !GetBoxStatus())
            {
                looBoxScreen.RegisterThisLootBox(this);
            }
        }

        void OnTriggerExit(Collider col)
        {
            // Leaving unregisters even an opened box, clearing whatever box the screen currently
            // holds.
            if (col.tag.Equals("Player"))
            {
                looBoxScreen.UnRegisterThisLootBox(this);
            }
        }

        public Sprite GetGiftSpr()
        {
            return spr_gift;
        }


    }
}
