/*
 * Controls the main menu. Navigation buttons only change currentState, and Update switches the
 * menu panels to match it every frame while also showing TotalCash from PlayerPrefs. A first run
 * sets the MissionSet flag, and a second after Start a rate prompt opens unless rateBtnClick was
 * pressed before. Purchases and rewarded videos go through IntegrationManager, with callbacks here
 * that write unlock flags and cash into PlayerPrefs.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{

    public GameObject MainMenuScreen;
    public GameObject SettingScreen;
    public GameObject ExitScreen;
    public GameObject LoadingBar;
    public GameObject PlayerSelectionScreen;
    public GameObject rateUsPopUp;
    public GameObject moreGamePopUp;
    public GameObject privacyPolicyPopUp;
    public Button consent;
    /// <summary>
    /// Set in Start only when it is empty, so the first UIManager to start keeps it.
    /// </summary>
    public static UIManager Instance;

    /// <summary>
    /// Each value except SelectionWelsalin has a case in Update that switches on its own panel and
    /// switches off the others.
    /// </summary>
    public enum MainState
    {
        main,
        setting,
        selection,
        exit,
        rate,
        moreGame,
        privacyPolicy,
        SelectionWelsalin,

    };

    /// <summary>
    /// Read every frame by Update; SelectionWelsalin leaves all panels as they are, since its case does
    /// nothing.
    /// </summary>
    public MainState currentState;
    public Text totalCash;
    public static bool rateOn;


    void Awake()
    {
        consent.onClick.AddListener(OnConsent);
    }

    void OnConsent()
    {
    }

    // Use this for initialization
    void Start()
    {
        // A missing key reads as 0, so this runs until the flag is stored and resets the mission
        // counter once.
        if (PlayerPrefs.GetInt("MissionSet") == 0)
        {
            PlayerPrefs.SetInt("MissionSet", 1);
            CustomGameManager.currentMissionNumber = 0;
        }
        if (Instance == null)
        {
            Instance = this;
        }

        // After one second this sets currentState, unless the player has left the main menu.
        Invoke("rateZ", 1);
    }
    void rateZ()
    {
        if (currentState != MainState.main)
            return;
        // rateBtnClick stores 1 here, so after rating the prompt is no longer shown; before that
        // it appears whenever this menu starts and is still in the main state a second later.
        if (PlayerPrefs.GetInt("rateZ") == 1)
        {
            currentState = MainState.main;
        }
        else
        {
            currentState = MainState.rate;
        }
    }
    public void SelectButton()
    {
        // The loading bar is switched on before the synchronous LoadScene call, and the ad event
        // is sent only when an IntegrationManager exists.
        LoadingBar.SetActive(true);
        if (IntegrationManager.Instance)
        {
            IntegrationManager.Instance.AdsPlacement(Instage.Foundation.Integrations.eventcall.LevelStart);
        }
        SceneManager.LoadScene("GamePlayWelsalinV3");
    }
    // Update is called once per frame
    void Update()
    {
        // Read every frame, so cash added by WatchVideoToContinue or elsewhere shows on the next
        // frame.
        totalCash.text = "$" + PlayerPrefs.GetInt("TotalCash");

        switch (currentState)
        {
            case MainState.main:
                // Only the activation is guarded by this check; the block below hides all other
                // panels every frame regardless.
                if (!MainMenuScreen.activeSelf)
                    MainMenuScreen.SetActive(true);
                {
                    SettingScreen.SetActive(false);
                    ExitScreen.SetActive(false);
                    moreGamePopUp.SetActive(false);
                    rateUsPopUp.SetActive(false);
                    PlayerSelectionScreen.SetActive(false);
                    privacyPolicyPopUp.SetActive(false);
                }
                break;
            case MainState.setting:
                // This condition guards just the next line, so the main menu is hidden only while
                // SettingScreen is still off, and the lines after it run every frame. The later
                // cases follow the same pattern for their own panel.
                if (!SettingScreen.activeSelf)
                    MainMenuScreen.SetActive(false);
                ExitScreen.SetActive(false);
                moreGamePopUp.SetActive(false);
                rateUsPopUp.SetActive(false);
                PlayerSelectionScreen.SetActive(false);
                SettingScreen.SetActive(true);
                privacyPolicyPopUp.SetActive(false);
                break;
            case MainState.selection:
                if (!PlayerSelectionScreen.activeSelf)
                    MainMenuScreen.SetActive(false);
                SettingScreen.SetActive(false);
                ExitScreen.SetActive(false);
                moreGamePopUp.SetActive(false);
                rateUsPopUp.SetActive(false);
                PlayerSelectionScreen.SetActive(true);
                privacyPolicyPopUp.SetActive(false);
                break;
            case MainState.exit:
                if (!ExitScreen.activeSelf)
                    MainMenuScreen.SetActive(false);
                SettingScreen.SetActive(false);
                rateUsPopUp.SetActive(false);
                moreGamePopUp.SetActive(false);
                ExitScreen.SetActive(true);
                PlayerSelectionScreen.SetActive(false);
                privacyPolicyPopUp.SetActive(false);
                break;
            case MainState.rate:
                if (!rateUsPopUp.activeSelf)
                    MainMenuScreen.SetActive(false);
                SettingScreen.SetActive(false);
                ExitScreen.SetActive(false);
                PlayerSelectionScreen.SetActive(false);
                moreGamePopUp.SetActive(false);
                rateUsPopUp.SetActive(true);
                privacyPolicyPopUp.SetActive(false);
                break;
            case MainState.moreGame:
                if (!moreGamePopUp.activeSelf)
                    MainMenuScreen.SetActive(false);
                SettingScreen.SetActive(false);
                ExitScreen.SetActive(false);
                PlayerSelectionScreen.SetActive(false);
                rateUsPopUp.SetActive(false);
                moreGamePopUp.SetActive(true);
                privacyPolicyPopUp.SetActive(false);
                break;
            case MainState.privacyPolicy:
                if (!privacyPolicyPopUp.activeSelf)
                    MainMenuScreen.SetActive(false);
                SettingScreen.SetActive(false);
                ExitScreen.SetActive(false);
                PlayerSelectionScreen.SetActive(false);
                rateUsPopUp.SetActive(false);
                moreGamePopUp.SetActive(false);
                privacyPolicyPopUp.SetActive(true);
                break;
            case MainState.SelectionWelsalin:
                break;
        }
    }

    public void backBtnClick()
    {
        // Back from the main menu opens the exit confirmation and sends an ad event. From setting,
        // selection, exit or SelectionWelsalin it returns to main, and from rate, moreGame or
        // privacyPolicy it does nothing.
        if (currentState == MainState.main)
        {
            currentState = MainState.exit;

            IntegrationManager.Instance.AdsPlacement(Instage.Foundation.Integrations.eventcall.ExitScreen);
        }
        else if (currentState == MainState.setting)
            currentState = MainState.main;
        else if (currentState == MainState.selection)
            currentState = MainState.main;
        else if (currentState == MainState.exit)
            currentState = MainState.main;
        else if (currentState == MainState.SelectionWelsalin)
            currentState = MainState.main;
    }


    /// <summary>
    /// Maps a button's string argument to a state, and names must match exactly; any other name
    /// leaves the state as it is. Only "Setting" also sends an ad event.
    /// </summary>
    public void openMenu(string name)
    {
        if (name == "Setting")
        {
            currentState = MainState.setting;
            IntegrationManager.Instance.AdsPlacement(Instage.Foundation.Integrations.eventcall.Setting);
            print("SettingsButtonPressed");
        }
        else if (name == "PlayerSelection")
            currentState = MainState.selection;
        else if (name == "rate")
            currentState = MainState.rate;
        else if (name == "moreGames")
            currentState = MainState.moreGame;
        else if (name == "privacyPolicy")
            currentState = MainState.privacyPolicy;
    }

    public void remove_Ads(string id)
    {

        // Calls RemoveAds directly rather than going through OnPurchasingItem, so this method
        // writes no RemoveAds preference itself.
        if (IntegrationManager.Instance)
        {
            IntegrationManager.Instance.RemoveAds();
        }
        else
        {
            Debug.LogError("IntegrationManagerInstance is Null you should come from Initilizing Scen");
        }
    }
    public void unlockAll(string id)
    {

        if (IntegrationManager.Instance)
        {
            // Preferences are written only in the success callback, with the same id passed on to
            // OnPurchasingItem.
            IntegrationManager.Instance.PurchaseProduct(id, () =>
            {
                OnPurchasingItem(id);
            });
        }
        else
        {

           Debug.LogError("IntegrationManagerInstance is Null you should come from Initilizing Scen");
        }
    }

    public void PurchasePlayer(string id)
    {

        if (IntegrationManager.Instance)
        {
            // Same flow as unlockAll; which player gets unlocked depends only on the id string.
            IntegrationManager.Instance.PurchaseProduct(id, () =>
            {
                OnPurchasingItem(id);
            });
        }
        else
        {

           Debug.LogError("IntegrationManagerInstance is Null you should come from Initilizing Scen");
        }

    }

    /// <summary>
    /// Maps a purchased product id to stored flags: "unlock_all" grants everything the single
    /// products do, and an unknown id stores nothing.
    /// </summary>
    void OnPurchasingItem(string productID)
    {

        if (productID == "remove_ads")
        {

            PlayerPrefs.SetString("RemoveAds", "true");

        }
        else if (productID == "unlock_all")
        {

            PlayerPrefs.SetString("RemoveAds", "true");
            PlayerPrefs.SetInt("UnlockPlayer1", 1);
            PlayerPrefs.SetInt("UnlockPlayer2", 1);
        }
        else if (productID == "unlock_player1")
        {

            PlayerPrefs.SetInt("UnlockPlayer1", 1);
        }
        else if (productID == "unlock_player2")
        {

            PlayerPrefs.SetInt("UnlockPlayer2", 1);
        }
    }

    public void exitYesBtnClick()
    {
        // Application.Quit has no effect when running in the editor.
        Application.Quit();
    }

    /// <summary>
    /// This and the other No buttons only return to main, which Update then shows on the next
    /// frame.
    /// </summary>
    public void exitNoBtnClick()
    {
        currentState = MainState.main;
    }



    public void rateBtnClick()
    {
        // The flag is stored before the store page opens, so the timed prompt in rateZ stays off
        // from the next Start.
        PlayerPrefs.SetInt("rateZ", 1);
        currentState = MainState.main;
        // The page address ends with this app's own identifier.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }

    public void rateNoBtnClick()
    {
        currentState = MainState.main;
    }

    public void MoreGamesYesBtnClick()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
        currentState = MainState.main;
    }

    public void MoreGamesNoBtnClick()
    {
        currentState = MainState.main;
    }

    public void PrivacyPolicyYesBtnClick()
    {
        Application.OpenURL("https://sites.google.com/view/examplestudio/home");
        currentState = MainState.main;
    }

    public void PrivacyPolicyNoBtnClick()
    {
        currentState = MainState.main;
    }


    public void WatchVideoToContinue()
    {
        // Nothing happens when no rewarded video is ready; otherwise 250 cash is added only once
        // the callback passed to ShowRewardedVideo runs.
        if (IntegrationManager.Instance.HasRewardedVideo())
        {
            IntegrationManager.Instance.ShowRewardedVideo(() =>
            {
                PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 250);
            });
        }
    }
}
