/*
 * Tests that drive the game with text commands such as call, wait, click, touch, show and scene,
 * through the Run helper inherited from Play. They check which objects are active, the PlayerPrefs
 * keys, UI texts, component fields and printed console lines. xUnit builds a new instance for each
 * test, so Play's constructor resets the IntegrationManager flags and restarts the game every
 * time. That lets a test change static flags such as PurchasesSucceed or RewardedVideoReady
 * without affecting the next one. Statics that Play does not reset, such as
 * CustomGameManager.currentMissionNumber, are set inside the test that reads them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Reads activeInHierarchy, so it is false when the object or any parent is inactive. It needs
    /// Find to return a live object; a name that Find cannot resolve makes this fail rather than
    /// return false.
    /// </summary>
    static bool On(string name) { return Find(name).activeInHierarchy; }

    [Fact]
    public void J01_MenuNavigation()
    {
        // The rate-us popup appears on its own after startup, and 1.2 seconds of game time is
        // enough for it to show.
        Run("wait 1.2");
        Assert.True(On("rateUsPopUp"));
        Run("call UIManager rateNoBtnClick");
        Assert.True(On("MainMenuScreen"));
        Assert.False(On("rateUsPopUp"));
        // Run returns the concatenated console output, so the ad placement is checked by the line
        // it prints.
        Assert.Contains("AdsPlacement: Setting", Run("call UIManager openMenu Setting"));
        Assert.True(On("SettingScreen"));
        // An unknown menu name leaves the main menu active, as the next two asserts require.
        Run("call UIManager backBtnClick", "call UIManager openMenu Nowhere");
        Assert.True(On("MainMenuScreen"));
        Assert.False(On("SettingScreen"));
        // Back from the main menu opens the exit screen rather than closing anything, and it
        // prints an ad placement on the way.
        Assert.Contains("AdsPlacement: ExitScreen", Run("call UIManager backBtnClick"));
        Assert.True(On("ExitScreen"));
        // Quitting only prints here, so the game keeps running and the test can go on to
        // exitNoBtnClick.
        Assert.Contains("Quit", Run("call UIManager exitYesBtnClick"));
        Run("call UIManager exitNoBtnClick", "call UIManager openMenu moreGames");
        Assert.True(On("moreGamePopUp"));
        Assert.Contains("OpenURL", Run("call UIManager MoreGamesYesBtnClick"));
        Run("call UIManager openMenu privacyPolicy");
        Assert.True(On("privacyPolicyPopUp"));
        Run("call UIManager PrivacyPolicyNoBtnClick", "call UIManager openMenu rate");
        Assert.Contains("id=com.example.game", Run("call UIManager rateBtnClick"));
        Assert.True(On("MainMenuScreen"));
        // After Play and Decline, another 1.2 seconds must not bring the rate-us popup back,
        // unlike at startup.
        Run("call UIManager SelectButton", "call CustomGameManager Decline", "wait 1.2");
        Assert.False(On("rateUsPopUp"));
    }

    [Fact]
    public void J02_PlayLoadsTheGameplayScene()
    {
        // Calls SelectButton through a delegate rather than a command string, so Output captures
        // only that call's printing.
        Assert.Contains("AdsPlacement: LevelStart", Output(Get<UIManager>("UIManager").SelectButton));
        Assert.True(On("LoadingBar"));
        // A single host step is enough to finish the scene switch started by the loading bar.
        Host.Step();
        // The scene command prints the name followed by a line break, which Trim removes.
        Assert.Equal("GamePlayWelsalinV3", Run("scene").Trim());
    }

    [Fact]
    public void J03_PurchasesAreUnpaidUnlessTheStorePays()
    {
        // The same ten commands run twice: first with purchases failing, as set by Play's
        // constructor, then with them succeeding.
        string[] buy = { "call UIManager remove_Ads remove_ads", "call UIManager unlockAll unlock_all", "call UIManager PurchasePlayer unlock_player1",
            "call VehicleSelection ArrowBtnClicked Left", "call VehicleSelection vehicleBuyBtnClicked", "call purchasingPopUp StoreBtnClicked",
            "call inAppStore inApp cp_1", "call inAppStore inApp cp_2", "call inAppStore inApp cp_3", "call inAppStore inApp cp_9" };
        // Contains passes if any of the ten commands printed "not paid".
        Assert.Contains("not paid", Run(buy));
        Assert.False(PlayerPrefs.HasKey("RemoveAds") || PlayerPrefs.HasKey("UnlockPlayer1"));
        Assert.Equal(0, Cash);
        // This static flag only lasts for this test, because the next test's constructor sets it
        // back to false.
        IntegrationManager.PurchasesSucceed = true;
        Run(buy);
        // RemoveAds is stored as the string "true", while the unlock keys are stored as ints.
        Assert.Equal("true", PlayerPrefs.GetString("RemoveAds"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockPlayer1"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockPlayer2"));
        // Cash was 0 before the second pass, so all 34000 comes from the coin packs bought in that
        // pass.
        Assert.Equal(34000, Cash);
    }

    [Fact]
    public void J04_RewardedVideosPayOnlyWhenReady()
    {
        // Starting from 0 cash, the two rewards add up to 450; J06 shows WatchVideoToContinue pays
        // 250, so WatchVideo pays 200.
        Run("call UIManager WatchVideoToContinue", "call Statististics WatchVideo");
        Assert.Equal(450, Cash);
        // With no video ready, neither call pays, and the total stays at 450.
        IntegrationManager.RewardedVideoReady = false;
        Run("call UIManager WatchVideoToContinue", "call Statististics WatchVideo");
        Assert.Equal(450, Cash);
    }

    [Fact]
    public void J05_MusicSettingMutesTheGameplayMusic()
    {
        // A fresh start has both music and sound enabled.
        Assert.Equal(1, PlayerPrefs.GetInt("PlayMusics"));
        Assert.Equal(1, PlayerPrefs.GetInt("PlaySounds"));
        Run("call Statististics ChangeMusicSettings false", "call Statististics ChangeSoundSettings false");
        Assert.Equal(0, PlayerPrefs.GetInt("PlaySounds"));
        // Turning sound back on must not turn music back on. The 0.1 second wait after entering
        // gameplay lets the gameplay manager apply the stored music setting.
        Run("call Statististics ChangeSoundSettings true", "call UIManager SelectButton", "wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("PlayMusics"));
        Assert.Equal(1, PlayerPrefs.GetInt("PlaySounds"));
        Assert.True(Get<CustomGameManager>("CustomGameManager").SoundManagerCustom.mute);
    }

    [Fact]
    public void J06_StatisticsShowTheTotals()
    {
        // Two WatchVideoToContinue rewards of 250 each give the $ 500 checked below.
        EarnInMenu(2);
        // The 1.1 second wait lets the statistics texts refresh. show prints each field as "Name:
        // value".
        string shown = Run("wait 1.1", "show Statististics");
        Assert.Contains("PlayerCashTxt: $ 500", shown);
        Assert.Contains("GameplayTimerTxt: 00h 00m 00s", shown);
        int kills = int.Parse(Get<Text>("TotalKills_GangstersTxt").text);
        // The events update the texts immediately: 500 plus 100 gives "$ 600", and the kill count
        // rises by 2 from whatever it showed before.
        EventHandlers.UpdateGangsterKills(2);
        EventHandlers.updateCash(100);
        Assert.Equal("$ 600", Get<Text>("PlayerCashTxt").text);
        Assert.Equal((kills + 2).ToString(), Get<Text>("TotalKills_GangstersTxt").text);
        Statististics s = Get<Statististics>("Statististics");
        Run("call Statististics SwitchToggleStats", "call Statististics SwitchToggle");
        Assert.True(s.isStatMenu);
        Assert.False(s.isReady);
        // Once the statistics object is inactive, a further cash event leaves its text unchanged
        // at "$ 600".
        Find("Statististics").SetActive(false);
        EventHandlers.updateCash(100);
        Assert.Equal("$ 600", Get<Text>("PlayerCashTxt").text);
    }

    [Fact]
    public void J07_VehicleSelectionBuysVehiclesAndColours()
    {
        // One Left step from the starting vehicle selects vehicle 2, which is locked and priced at
        // 7000.
        Run("call VehicleSelection ArrowBtnClicked Left");
        Assert.True(On("vehicleList2"));
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedVehicle"));
        Assert.True(On("vehicle_CenterLock") && On("buyBtn"));
        Assert.Equal("7000", Get<Text>("vehicleBuy_txt").text);
        Run("call VehicleSelection ColorClicked 3");
        // The colour is applied to the body material of the vehicle being shown.
        Assert.Equal(Get<VehicleSelection>("VehicleSelection").vehicleColorList[3], Get<MeshRenderer>("vehicleBodyList2").material.color);
        Assert.Equal(3, PlayerPrefs.GetInt("SelectedVehicleColor"));
        Run("call VehicleSelection vehicleBuyBtnClicked");
        // With 0 cash against a price of 7000, the popup opens as a warning instead of a
        // confirmation.
        Assert.Equal("Warning", Get<Text>("purchasingPopUp/title").text);
        PlayerPrefs.SetInt("TotalCash", 9000);
        // Backing out and retrying with 9000 cash gives a confirmation, and paying leaves 9000 −
        // 7000 = 2000.
        Run("call purchasingPopUp BackBtnClicked", "call VehicleSelection vehicleBuyBtnClicked");
        Assert.Equal("Confirmation", Get<Text>("purchasingPopUp/title").text);
        Run("call purchasingPopUp YesBtnClicked");
        Assert.Equal(1, PlayerPrefs.GetInt("Vehicle_2"));
        Assert.Equal(2000, Cash);
        Assert.False(On("vehicle_CenterLock"));
        // Colour 1 costs 1500, so 2000 − 1500 leaves 500, and the popup closes after the purchase.
        Run("call VehicleSelection ColorBuyBtnClicked 1", "call purchasingPopUp YesBtnClicked");
        Assert.Equal(1, PlayerPrefs.GetInt("Color_1"));
        Assert.False(On("purchasingPopUp"));
        Assert.Equal(500, Cash);
        Run("call VehicleSelection DirectVehicleShow 0");
        Assert.True(On("vehicleList0") && !On("vehicleList2"));
        Run("call VehicleSelection BackBtnClicked");
        Assert.True(On("mainCam") && !On("vehicleSelection_UI"));
        Run("call VehicleSelection BackBtnPopUp");
        Assert.True(On("carsPanel"));
    }

    [Fact]
    public void J07_UnlockAllOwnsEveryVehicle()
    {
        PlayerPrefs.SetInt("Unlock_All", 1);
        // Unlock_All takes effect once the game is entered through Play and Decline, and it also
        // marks colours as owned.
        Run("call UIManager SelectButton", "call CustomGameManager Decline", "call VehicleSelection ArrowBtnClicked Left");
        Assert.False(On("vehicle_CenterLock"));
        Assert.Equal(1, PlayerPrefs.GetInt("Color_4"));
    }

    [Fact]
    public void J08_PurchasePopupModes()
    {
        // With 0 cash, the popup offers the store button in place of the yes button.
        Run("call VehicleSelection ColorBuyBtnClicked 0");
        Assert.Contains("Not Enough Gold", Get<Text>("purchasingPopUp/msg").text);
        Assert.True(On("purchasingPopUp/storeBtn") && !On("purchasingPopUp/yesBtn"));
        Run("call purchasingPopUp StoreBtnClicked");
        Assert.True(On("inAppStore"));
        Run("call purchasingPopUp NoBtnClicked", "call inAppStore BackBtnClicked");
        Assert.False(On("purchasingPopUp") || On("inAppStore"));
        // Four rewards of 250 give 1000, which is enough for colour 0 to reach the confirmation
        // mode.
        EarnInMenu(4);
        Run("call VehicleSelection ColorBuyBtnClicked 0");
        Assert.Equal("Are you sure you want to Purchase?", Get<Text>("purchasingPopUp/msg").text);
        Assert.True(On("purchasingPopUp/yesBtn") && !On("purchasingPopUp/backBtn"));
    }

    [Fact]
    public void J09_WeaponShopNeedsMoreCashThanThePrice()
    {
        Run("call ItemListController chooseItem 1");
        Assert.Equal("1500", Get<Text>("selectedWeaponPrice").text);
        Assert.Equal(Get<Welsalin.ItemListController>("ItemListController").meleeWeaponType[1].meleeWeapon_name, Get<Text>("selectedWeaponName").text);
        Assert.Equal(2, Get<Slider>("selectedAttack").value);
        PlayerPrefs.SetInt("TotalCash", 1500);
        // Cash equal to the 1500 price still gives a warning, so the check needs cash strictly
        // above the price.
        Run("call ItemListController unLockItem");
        Assert.Equal("Warning", Get<Text>("purchasingPopUp/title").text);
        Assert.Equal(0, PlayerPrefs.GetInt("unlockedMelee1"));
        PlayerPrefs.SetInt("TotalCash", 5000);
        // With 5000 cash the purchase goes through: 5000 − 1500 leaves 3500, and the weapon is
        // equipped.
        Run("call purchasingPopUp BackBtnClicked", "call ItemListController unLockItem");
        Assert.Equal(3500, Cash);
        Assert.Equal(1, PlayerPrefs.GetInt("unlockedMelee1"));
        Assert.Equal("Equiped", Get<Text>("selectedWeaponPrice").text);
        Assert.True(On("start"));
        // Unlocking an owned item again only shows a confirmation and leaves cash at 3500.
        Run("call ItemListController unLockItem");
        Assert.Equal("Confirmation", Get<Text>("purchasingPopUp/title").text);
        Assert.Equal(3500, Cash);
        Run("call ItemListController chooseWeaponItem 0");
        Assert.Equal(Get<Welsalin.ItemListController>("ItemListController").gameWeaponType[0].weapon_price.ToString(), Get<Text>("itemPrice").text);
    }

    [Fact]
    public void J10_LoadingBarFillsThenLoads()
    {
        Run("call VehicleSelection ContinueBtnClicked", "call LoadingBar ContinueBtnPressed");
        Assert.True(On("ProgressBarPanel") && !On("ContinueBtn"));
        List<float> fill = new List<float>();
        // Records the bar's fill while the menu scene is still active, and gives up after 60
        // steps. The last sample is then compared with the first.
        while (SceneManager.GetActiveScene().name == "MainMenuBlockot" && fill.Count < 60)
        {
            fill.Add(Get<Image>("loadingSlider").fillAmount);
            Host.Step();
        }
        Assert.Equal("GamePlayWelsalinV3", SceneManager.GetActiveScene().name);
        Assert.True(fill[fill.Count - 1] > fill[0]);
    }

    [Fact]
    public void J11_NewGameStartsAtMissionZero()
    {
        // Loading a new game resets this static mission number from 4 back to 0.
        CustomGameManager.currentMissionNumber = 4;
        Run("call LoadNewSceneStart GamePlay");
        Assert.Equal(0, CustomGameManager.currentMissionNumber);
        Assert.Equal("Gameplay", Run("scene").Trim());
    }

    [Fact]
    public void J12_GameConfigurationDefaultsAndKeys()
    {
        Assert.Equal(5, PlayerPrefs.GetInt("Grenades"));
        Assert.Equal(300, PlayerPrefs.GetInt("Dollars"));
        Assert.Equal("SideArms", PlayerPrefs.GetString("weaponType"));
        Assert.Equal("YES", PlayerPrefs.GetString("isManualShoot"));
        PlayerPrefs.SetInt("Grenades", 1);
        GameObject config = Find("GameConfiguration");
        // A second configuration object must not reset stored values to their defaults; Grenades
        // stays at 1, and the clone is gone while the original survives.
        Object.Instantiate(config);
        Run("call UIManager SelectButton");
        Assert.Equal(1, PlayerPrefs.GetInt("Grenades"));
        Assert.True(config);
        Assert.Null(Find("GameConfiguration(Clone)"));
        // A negative value is stored as 0.
        GameConfigurationLoot.SetVariableIntegerGameKeyValue("Grenades", -3);
        Assert.Equal(0, PlayerPrefs.GetInt("Grenades"));
        // A missing key comes back as the string "null", not as a null reference.
        Assert.Equal("null", GameConfigurationLoot.GetStringGameKeyValue("missing"));
        // The first call plays nothing because the sound key is unset. After sound is set to 1 the
        // second call plays, so the play count is 1.
        GameConfigurationLoot.PlayButtonSound();
        GameConfigurationLoot.SetIntegerGameKeyValue("sound", 1);
        GameConfigurationLoot.PlayButtonSound();
        Assert.Equal(1, Get<AudioSource>("ButtonClick").playCount);
    }

    [Fact]
    public void J13_AlertAndLoadingScreen()
    {
        // The alert is a clone parented to the Canvas; the inactive template keeps its own
        // description text.
        Get<UIController>("UIController").setAlert("Title", "Body", "OK", "act");
        Assert.Equal("Canvas", Find("AlertBox(Clone)").transform.parent.name);
        Assert.True(On("AlertBox(Clone)") && !On("AlertBox"));
        Assert.Equal("Body", Get<Text>("AlertBox(Clone)/Description").text);
        Assert.NotEqual("Body", Get<Text>("AlertBox/Description").text);
        Run("call UIController OpenScene X");
        Assert.Equal("Canvas", Find("LoadingScreen(Clone)").transform.parent.name);
    }

    [Fact]
    public void J14_GenericPopupCloses()
    {
        // Clicking the button destroys the popup, restores a paused timeScale of 0 back to 1, and
        // shows the cars panel.
        Get<GenericPopUp>("GenericPopUp").setPopUp("T", "M", "B", "");
        Assert.Equal("M", Get<Text>("GenericPopUp/msg").text);
        Time.timeScale = 0;
        Run("call GenericPopUp ButtonCLicked");
        Assert.Null(Find("GenericPopUp"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(On("carsPanel"));
    }

    [Fact]
    public void J15_AnimatedPopupShowsAndDismisses()
    {
        UIPopup popup = Get<UIPopup>("UIPopup");
        int pressed = 0;
        // Button A adds 1 and button B adds 10, so the counter shows which callbacks ran.
        popup.Show(UIPopupType.TwoButtonPopup, "T", "D", new KeyValuePair<string, System.Action>("A", () => pressed++), new KeyValuePair<string, System.Action>("B", () => pressed += 10));
        Run("wait 1");
        Assert.Equal(Vector3.one, popup.transform.localScale);
        Assert.True(Get<CanvasGroup>("Fader").blocksRaycasts);
        // A two-button popup hides the third button.
        Assert.False(On("UIPopup/Buttons/Button3"));
        Run("click UIPopup/Buttons/Button2");
        Assert.Equal(10, pressed);
        popup.Dismiss();
        Run("wait 1");
        Assert.Equal(Vector3.zero, popup.transform.localScale);
        Assert.Equal(0, Get<CanvasGroup>("Fader").alpha);
        // After Dismiss, clicking the same button no longer runs its callback, so the count stays
        // at 10.
        Run("click UIPopup/Buttons/Button2");
        Assert.Equal(10, pressed);
        // The Left effect sets the scale to one immediately, starts the popup at y −800, and
        // slides it to 0 within one second.
        popup.Show(PopupInEffects.Left, UIPopupType.LoadingPopup, "T", "D");
        Assert.Equal(Vector3.one, popup.transform.localScale);
        Assert.Equal(-800, Get<RectTransform>("UIPopup").anchoredPosition.y);
        Run("wait 1");
        Assert.Equal(0, Get<RectTransform>("UIPopup").anchoredPosition.y);
        popup.Dismiss();
        Run("wait 0.05");
        popup.Show(PopupInEffects.Left, UIPopupType.OneButtonPopup, "T", "D", new KeyValuePair<string, System.Action>("A", () => pressed++));
        Run("wait 1", "click UIPopup/Buttons/Button1");
        Assert.Equal(Vector3.one, popup.transform.localScale);
        // One more press of button A takes the count from 10 to 11.
        Assert.Equal(11, pressed);
    }

    [Fact]
    public void J16_MainScreenSlidesIn()
    {
        UIElementAnimationController slide = Get<UIElementAnimationController>("MainMenuScreen");
        Find("MainMenuScreen").SetActive(false);
        // Turning the screen off and on again puts it back at startPos before the slide begins.
        Find("MainMenuScreen").SetActive(true);
        Assert.Equal((Vector2)slide.startPos, Get<RectTransform>("MainMenuScreen").anchoredPosition);
        Run("wait " + (slide.startWait + slide.speed + 0.1f));
        Assert.Equal((Vector2)slide.moveToPos, Get<RectTransform>("MainMenuScreen").anchoredPosition);
    }

    [Fact]
    public void J17_CharacterTurnsWithTheFinger()
    {
        Transform character = Find("CharacterRotation").transform;
        Run("touch began 600 300");
        float before = character.localEulerAngles.y;
        Run("touch moved 700 300");
        float speed = Get<CharacterRotation>("CharacterRotation").speed;
        // Moving 100 pixels turns the character by 100 × speed × 0.8 / 30 degrees; with a speed of
        // 3 that is 8. Adding 360 and taking the remainder keeps the decrease positive when the
        // angle wraps past 0.
        Assert.Equal(100 * speed * 0.8f / 30f, (before - character.localEulerAngles.y + 360) % 360, 2);
    }

    [Fact]
    public void J18_BackgroundScrolls()
    {
        Run("wait 2");
        // The texture's vertical offset follows Time.time × 0.5, compared to three decimal places.
        Assert.Equal(Time.time * 0.5f, Get<MeshRenderer>("repeatBackground").material.GetTextureOffset("_MainTex").y, 3);
    }
}
