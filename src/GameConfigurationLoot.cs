/*
 * Keeps one persistent instance across scene loads and wraps PlayerPrefs behind static get and set
 * helpers, with the public static strings naming the stored keys. On Awake it forces the
 * "isManualShoot" preference, writes first-run defaults once behind a stored flag, and then sets
 * the selected level to 1. The helpers are static, so loot boxes and screens call them without an
 * instance, and every write goes straight to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class GameConfigurationLoot : MonoBehaviour {

// Keys are here tobe used 

    public static GameConfigurationLoot instance;

    // configure these keys according to your own need 
    //if you want to entertain more sub modules in your game then come forward
    public static string radarKey = "radar";
    public static string pistolKey = "pistol";
    public static string SMGKey = "smg";
    public static string SniperKey = "sniper";
    public static string grenade = "grenade";

    // Make Sure to use these keys otherwise you will face problems or else you can change in the code
    public static string selectedWeapon = "playerWeapon";
     public static string grenadeAmo = "Grenades";
    public static string pistolAmo = "pistolAmo";
    public static string smgAmo = "smgAmo";
    public static string sniperAmo = "sniperAmo";
    public static string selectedLastWeaponTypeKey = "weaponType";
    public static string selectedLastPrimaryWeaponKey = "primaryWeapon";
    public static string selectedLastSecondaryWeaponKey = "secondaryWeapon";
    public static string gameCashKey = "Dollars";
    public static string selectedSecondaryWeapon = "playerSecondaryWeapon";
    public static string gameSoundKey = "sound";
    public static string gameMusicKey = "music";
    public static string selectedLevelKey = "selectedLevel";
    public static string levelKey = "level";
    public static string sensitivityKey = "sensitivity";

    private static string defaultValueKey = "default";

    void Awake()
    {
        // The first instance to wake claims the slot and survives scene changes, and a later copy
        // is destroyed. Destroy takes effect at the end of the frame, so the preference writes
        // below still run for that copy too.
        if (instance == null)
        {
            instance = GetComponent<GameConfigurationLoot>();
            DontDestroyOnLoad(this.gameObject);
        }
        else if (instance != GetComponent<GameConfigurationLoot>())
        {
            Destroy(this.gameObject);
        }

        PlayerPrefs.SetString("isManualShoot", "YES"); // this should be used for none customize joystick
        CheckForDefaultValues();

        // local use 
        SetIntegerGameKeyValue(selectedLevelKey, 1);
           
    }

	// Use this for initialization
	void Start () {
		
	}

    void CheckForDefaultValues()
    {
        // A missing "default" key reads as 0, so defaults are written only on the first run. The
        // flag is set to 1 before assigning, so later runs skip this and keep the player's values.
        if (GetIntegerGameKeyValue(defaultValueKey).Equals(0))
        {
            SetIntegerGameKeyValue(defaultValueKey, 1);
            AssignDefaultValues();
        }

    }

    void AssignDefaultValues()
    {
        // here we assign the default values to our game variables to avoid null pointer execption

        SetIntegerGameKeyValue(selectedWeapon, 0);
        // A fresh save starts with 5 grenades and 300 cash. Sound and music are stored as 0, which
        // PlayButtonSound treats as sound enabled.
        SetIntegerGameKeyValue(grenadeAmo, 5);
        SetIntegerGameKeyValue(gameMusicKey, 0);
        SetIntegerGameKeyValue(gameSoundKey, 0);
        SetIntegerGameKeyValue(gameCashKey, 300);
        SetStringGameKeyValue(selectedLastWeaponTypeKey, "SideArms");
        
    }

    #region Generic GameConfiguration Functions

    public static float GetFloatGameKeyValue(string keyName)
    {
        return PlayerPrefs.GetFloat(keyName,0);
    }
       

    public static void SetFloatGameKeyValue(string keyName, float value)
    {
        PlayerPrefs.SetFloat(keyName, value);
    }

    public static string GetStringGameKeyValue(string keyName)
    {
        // A missing key returns the literal text "null", not a null reference, so a missing key
        // can only be told apart by comparing against that string.
        return PlayerPrefs.GetString(keyName,"null");
    }

    public static void SetStringGameKeyValue(string keyName, string value)
    {
        PlayerPrefs.SetString(keyName, value);
    }

    public static int GetIntegerGameKeyValue(string keyname)
    {
        return PlayerPrefs.GetInt(keyname,0);
    }

    public static void SetIntegerGameKeyValue(string keyName, int value)
    {
        PlayerPrefs.SetInt(keyName,value);
    }

    public static void SetVariableIntegerGameKeyValue(string keyName, int value)
    {
        // Adds a signed delta and clamps the stored result at zero. With 3 stored and -5 passed,
        // it writes -2 and then overwrites it with 0.
        PlayerPrefs.SetInt(keyName, (GetIntegerGameKeyValue(keyName) + value));
        if (GetIntegerGameKeyValue(keyName) <= 0)
        {
            SetIntegerGameKeyValue(keyName, 0);
        }
           
    }

    public static void SetGameObjectStatus(GameObject obj, bool val)
    {
        obj.SetActive(val);
    }


    #endregion

    public static void PlayButtonSound()
    {
        // A 0 in the sound key means sound is on. The AudioSource is looked up on an object named
        // "ButtonClick" on each call, so that object must exist in the loaded scene.
        if (GetIntegerGameKeyValue(gameSoundKey).Equals(0))
        {
            GameObject.Find("ButtonClick").GetComponent<AudioSource>().Play();
        }
    }


}
