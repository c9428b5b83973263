/*
 * Integration tests that load gameplay for a given mission with ToGameplay and drive it with Run.
 * Run's text commands (wait, call, enter, exit, hit, click, touch, key) advance time or trigger
 * methods, triggers and buttons. The tests then assert on which objects are active, UI texts,
 * PlayerPrefs values, Cash and the text that Run returns. Printed events are found by searching or
 * splitting that returned text. Timings are bracketed by two waits, one just before the expected
 * moment and one just after it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : Play
{
    /// <summary>
    /// Uses activeInHierarchy, so an object under an inactive parent counts as off; tests that need
    /// the object's own flag read activeSelf instead.
    /// </summary>
    static bool On(string name) { return Find(name).activeInHierarchy; }
    /// <summary>
    /// Reads Instance on every use, so after a scene reload it gives the new manager, not the one
    /// captured earlier.
    /// </summary>
    static CustomGameManager Manager { get { return CustomGameManager.Instance; } }
    static string Txt(string name) { return Get<Text>(name).text; }

    [Fact]
    public void J19_MissionSetupFollowsTheSavedMission()
    {
        // Set before ToGameplay; the texture check below expects playerTextures at this same
        // index, 1.
        PlayerSelection.currentIndex = 1;
        EarnInMenu(1);
        ToGameplay(4);
        Run("wait 0.1");
        Assert.Equal(Find("SpawnPoint4").transform.position, Find("Player").transform.position);
        Assert.True(On("MissionObjects4") && !On("MissionObjects0"));
        Assert.Same(Manager.playerTextures[1], Manager.playerMaterial.mainTexture);
        Assert.Equal("$250", Txt("TotalCoins"));
        Assert.False(Manager.SoundManagerCustom.mute);
    }

    [Fact]
    public void J19_MissionAboveEightIsReplacedAndSaved()
    {
        // Mission 12 is out of range. The test only requires the saved CurrentMission to fall in
        // 0..8 and to match the static number, so it reads the chosen value back.
        ToGameplay(12);
        int saved = PlayerPrefs.GetInt("CurrentMission");
        Assert.InRange(saved, 0, 8);
        Assert.Equal(saved, CustomGameManager.currentMissionNumber);
        Run("wait 0.1");
        Assert.True(On("MissionObjects" + saved));
    }

    [Fact]
    public void J20_AcceptStartsTheMission()
    {
        ToGameplay(0);
        Run("call CustomGameManager AcceptButton", "call CustomGameManager missionObjectiveInGameplay");
        Assert.True(Manager.isMissionStart);
        Assert.True(On("MissionStart") && On("Car") && On("checkCountershow") && On("misssionObjectiveText"));
        Assert.False(On("MissionHandlerPanel"));
        Run("call CustomGameManager Decline");
        // After Decline, mission 5's Accept must show its own start object and none of mission 0's
        // car objects, while still closing the handler panel.
        ToGameplay(5);
        Run("call CustomGameManager AcceptButton");
        Assert.True(On("MissionStartObject5"));
        Assert.False(On("Car") || On("checkCountershow") || On("MissionHandlerPanel"));
    }

    [Fact]
    public void J21_CompletionPaysAndNextMissionAdvances()
    {
        ToGameplay(2);
        // Completing mission 2 must print the CustomEvent12 placement, show the congratulation
        // screen and pay 1000.
        Assert.Contains("AdsPlacement: CustomEvent12", Run("call CustomGameManager MissionCompletedFunction"));
        Assert.True(On("CongratulationScreen"));
        Assert.Equal("$1000", Txt("MissionReward"));
        Assert.Equal(1000, Cash);
        // NextMission moves from 2 to 3 in both the saved value and the static one, and
        // MissionObjects3 is active after 0.1 s.
        Run("call CustomGameManager NextMission", "wait 0.1");
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentMission"));
        Assert.Equal(3, CustomGameManager.currentMissionNumber);
        Assert.True(On("MissionObjects3"));
        Run("call CustomGameManager Decline");
        Assert.Equal("MainMenuBlockot", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void J22_KillTargetsPerMission()
    {
        // Kill targets for missions 0 to 8. A 0 means gangster kills never finish that mission, so
        // 8 kills must leave it open.
        int[] target = { 0, 1, 0, 0, 5, 1, 3, 3, 0 };
        for (int mission = 0; mission < 9; mission++)
        {
            ToGameplay(mission);
            // One short of the target: mission 6 (target 3) gets 2 kills, which must not complete
            // it even after 3.1 s.
            int kills = target[mission] == 0 ? 8 : target[mission] - 1;
            for (int i = 0; i < kills; i++) Run("call CustomGameManager GangsterKilled");
            Run("wait 3.1");
            Assert.False(On("CongratulationScreen"));
            if (target[mission] > 0)
            {
                // After the target kill the screen is still hidden at 2.9 s. It must be up after
                // 0.2 s more, one extra kill and another 3.1 s.
                Run("call CustomGameManager GangsterKilled", "wait 2.9");
                Assert.False(On("CongratulationScreen"));
                Run("wait 0.2", "call CustomGameManager GangsterKilled", "wait 3.1");
                Assert.True(On("CongratulationScreen"));
                // The reward grows by 250 per mission; mission 4 pays 500 + 1000 = 1500.
                Assert.Equal(500 + 250 * mission, Cash);
            }
            Run("call CustomGameManager Decline");
            // Zeroing TotalCash keeps the next mission's Cash check equal to that mission's reward
            // alone.
            PlayerPrefs.SetInt("TotalCash", 0);
        }
    }

    [Fact]
    public void J23_TimerRunsOutIntoOneFailure()
    {
        ToGameplay(1);
        // 125.8 s less the 0.1 s wait is 125.7 s, shown in whole minutes and seconds as 2:05.
        Manager.timerStartForCar(true, 125.8f);
        Run("wait 0.1");
        Assert.Equal("2:05", Txt("TimeRemaining"));
        // With a 0.5 s timer, the failure panel is still hidden after 3.4 s and shown by 3.9 s.
        // CustomEvent11 must be printed exactly once across both waits: splitting yields one more
        // piece than there are matches.
        Manager.timerStartForCar(true, 0.5f);
        string printed = Run("wait 3.4");
        Assert.False(On("MissionFailedPanel"));
        printed += Run("wait 0.5");
        Assert.True(On("MissionFailedPanel"));
        Assert.Equal(1, printed.Split("CustomEvent11").Length - 1);
    }

    [Fact]
    public void J23_LeavingTheWaterFailsTheMission()
    {
        ToGameplay(1);
        Run("exit Player water", "wait 3");
        Assert.True(On("MissionFailedPanel"));
    }

    [Fact]
    public void J24_PoliceArrestFadesAndFails()
    {
        ToGameplay(1);
        // The arrest is checked at four points. At 0.5 s the fader is mid-fade (alpha 0.2..0.9)
        // with no animation; at 1.5 s the animation shows; at 3.1 s the failure panel is up; at
        // 4.1 s the fader is off.
        Run("hit Player PoliceCarWelsalin", "wait 0.5");
        Assert.InRange(Get<Image>("fader").color.a, 0.2f, 0.9f);
        Assert.False(On("arrestedAnim"));
        Run("wait 1");
        Assert.True(On("arrestedAnim"));
        Run("wait 1.6");
        Assert.True(On("MissionFailedPanel"));
        Run("wait 1");
        Assert.False(On("fader"));
    }

    [Fact]
    public void J25_PauseResumeRestartHome()
    {
        ToGameplay(1);
        // Pause prints CustomEvent10 and sets timeScale to 0; Resume puts it back to 1.
        Assert.Contains("CustomEvent10", Run("call CustomGameManager Pause"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(On("PausePanel"));
        Run("call CustomGameManager Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(On("PausePanel"));
        CustomGameManager before = Manager;
        Run("call CustomGameManager Pause");
        // Restart while paused must restore timeScale 1 at once and show the loading object.
        Manager.Restart();
        Assert.True(On("loading"));
        Assert.Equal(1, Time.timeScale);
        // After a zero wait and one host step, the manager captured before must test false and the
        // current one true.
        Run("wait 0");
        Host.Step();
        Assert.False(before);
        Assert.True(Manager);
        // Going home from a paused game loads the menu scene and also resets timeScale to 1.
        Run("call CustomGameManager Pause", "call CustomGameManager HOme");
        Assert.Equal("MainMenuBlockot", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void J26_WeaponsAndPanels()
    {
        ToGameplay(1);
        // Index 1 activates only myWeapon1 and sets it as the right weapon of both the shooter and
        // melee managers. dropWeapon hides it and clears both.
        Run("call CustomGameManager setWeapon 1");
        Assert.True(On("myWeapon1") && !On("myWeapon0") && !On("myWeapon2"));
        Assert.Same(Find("myWeapon1"), Get<vShooterManager>("Player").rightWeapon);
        Assert.Same(Find("myWeapon1"), Get<vMeleeManager>("Player").rightWeapon);
        Run("call CustomGameManager dropWeapon");
        Assert.False(On("myWeapon1"));
        Assert.Null(Get<vShooterManager>("Player").rightWeapon);
        Assert.Null(Get<vMeleeManager>("Player").rightWeapon);
        Run("call CustomGameManager inventoryOn");
        Assert.True(On("inventoryUI"));
        Run("call CustomGameManager inventoryOff", "call CustomGameManager tankTouchPad true");
        Assert.False(On("inventoryUI"));
        Assert.True(On("touchPadZ") && On("tankShootBtn"));
    }

    [Fact]
    public void J27_VehicleCheckpointsCountOnlyForThePlayer()
    {
        ToGameplay(0);
        // Each vehicle checkpoint pays 10, counts toward 3 and activates the next one. After the
        // third the mission pays 500, so Cash reaches 30 + 500 = 530.
        Run("call CustomGameManager AcceptButton", "enter Car CheckPointVehicle0");
        Assert.Equal("1/3", Txt("checkPointText"));
        Assert.Equal(10, Cash);
        Assert.True(On("CheckPointVehicle1"));
        Run("enter Car CheckPointVehicle1", "enter Car CheckPointVehicle2");
        Assert.True(On("CongratulationScreen"));
        Assert.Equal(30 + 500, Cash);
        Run("call CustomGameManager Restart", "call CustomGameManager AcceptButton");
        // With the car under AI control a checkpoint pays nothing, so Cash stays 530. Reaching
        // finalPoint still completes the mission.
        Get<AIVehicle>("Car").vehicleStatus = VehicleStatus.AI;
        Run("enter Car CheckPointVehicle0");
        Assert.Equal(530, Cash);
        Run("enter Car finalPoint");
        Assert.True(On("CongratulationScreen"));
    }

    [Fact]
    public void J28_OnFootCheckpoints()
    {
        ToGameplay(1);
        // An on-foot checkpoint pays 10 and briefly shows collectStuff with a kinematic Rigidbody.
        // Within 0.5 s both are undone and Props0, not Props1, is shown.
        Run("call CustomGameManager AcceptButton", "enter Player CheckPoint0");
        Assert.Equal(10, Cash);
        Assert.True(On("collectStuff"));
        Assert.True(Get<Rigidbody>("Player").isKinematic);
        Assert.Equal("1/3", Txt("checkPointText"));
        Run("wait 0.5");
        Assert.False(On("collectStuff") || Get<Rigidbody>("Player").isKinematic);
        Assert.True(On("Props0") && !On("Props1"));
        Run("enter Player CheckPoint1", "enter Player CheckPoint2");
        Assert.True(On("CongratulationScreen"));
    }

    [Fact]
    public void J29_BikePickAndDrop()
    {
        ToGameplay(2);
        // Entering pick hides it and shows the drop point and the carried object; entering drop
        // completes the mission.
        Run("call CustomGameManager AcceptButton", "enter Bike pick");
        Assert.False(On("pick"));
        Assert.True(On("drop") && On("pickedObject"));
        Run("enter Bike drop");
        Assert.True(On("CongratulationScreen"));
    }

    [Fact]
    public void J30_PassengerPickedUpAndDropped()
    {
        ToGameplay(0);
        // The pickup must reparent MissionStart under Car/Parent.
        Run("call CustomGameManager AcceptButton", "enter Car MissionStart", "wait 0.1");
        Assert.Equal("Car/Parent/MissionStart", Host.Path(Find("MissionStart")));
        Assert.True(On("MissionEnd"));
        // MissionEnd is entered twice, yet CustomEvent12 may print only once, between 1.9 s and
        // 2.1 s later, with FirstAid placed at Drop.
        Run("enter Car MissionEnd", "enter Car MissionEnd");
        Assert.True(On("ShowHidePanel"));
        Assert.Equal(Find("Drop").transform.position, Find("FirstAid").transform.position);
        Run("wait 1.9");
        Assert.False(On("CongratulationScreen"));
        Assert.Equal(1, Run("wait 0.2").Split("CustomEvent12").Length - 1);
        Assert.True(On("CongratulationScreen"));
        Assert.Equal(500, Cash);
    }

    [Fact]
    public void J30_MissionThreeWalksTheGirls()
    {
        ToGameplay(3);
        // Mission 3 sets Girl0's Animator to Walk. After 2.1 s MissionStart's own flag is off and
        // ShowHidePanel is up; the drop then places the spawned girls at Drop.
        Run("call CustomGameManager AcceptButton", "enter Bike MissionStart");
        Assert.Equal("Walk", Get<Animator>("Girl0").state);
        Assert.True(On("MissionEnd"));
        Run("wait 2.1");
        Assert.True(On("ShowHidePanel"));
        Assert.False(Find("MissionStart").activeSelf);
        Run("enter Bike MissionEnd");
        Assert.Equal(Find("Drop").transform.position, Find("girls(Clone)").transform.position);
    }

    [Fact]
    public void J31_EnemyDamagesThePlayer()
    {
        ToGameplay(1);
        var player = Get<Invector.CharacterController.vThirdPersonController>("Player");
        float health = player.currentHealth;
        // Contact lowers currentHealth by exactly the enemy's damageAmount and spawns the blood
        // effect at the player's position.
        Run("enter Enemy Player");
        Assert.Equal(health - Get<ApplyDamage>("Enemy").damageAmount, player.currentHealth);
        Assert.Equal(Find("Player").transform.position, Find("bloodeffect(Clone)").transform.position);
    }

    [Fact]
    public void J32_PoliceCallSpawnsAtTheLastPointInRange()
    {
        ToGameplay(0);
        // Two player positions give two spawn points: at z 500 the car appears at (12, -7, -102),
        // and at the origin it appears at abc2. The first clone is destroyed before the second
        // lookup.
        Find("Player").transform.position = new Vector3(0, 0, 500);
        Run("call Player policeCall");
        Assert.Equal(new Vector3(12, -7, -102), Find("PoliceCarWelsalin(Clone)").transform.position);
        Object.Destroy(Find("PoliceCarWelsalin(Clone)"));
        Find("Player").transform.position = Vector3.zero;
        Run("call Player policeCall");
        Assert.Equal(Find("abc2").transform.position, Find("PoliceCarWelsalin(Clone)").transform.position);
    }

    [Fact]
    public void J33_LootBoxGivesItsGiftAfterTheVideo()
    {
        ToGameplay(1);
        // Watching the video pays 200 and shows the LootBox prize. Collecting adds 100..199 more,
        // enables the box's Animator, turns off its particles and closes Panel.
        Run("enter LootBox Player");
        Assert.True(On("btn_OpenBox"));
        Run("click btn_OpenBox");
        Assert.True(On("pnl_WatchVideo"));
        Run("click btn_WatchVideo");
        Assert.Equal(200, Cash);
        Assert.True(On("pnl_CollectReward"));
        Assert.Equal("LootBox", Get<Image>("img_Prize").sprite.name);
        Run("click btn_CollectReward");
        Assert.InRange(Cash, 300, 399);
        Assert.True(Get<Animator>("LootBox").enabled);
        Assert.False(Find("LootBox/ParticleSystem").activeSelf);
        Assert.False(On("Panel"));
        int grenades = PlayerPrefs.GetInt("Grenades");
        // A grenade box gives 2 to 4 grenades, and an already opened box shows no button when
        // entered again.
        Run("enter LootBoxGrenade Player", "click btn_OpenBox", "click btn_WatchVideo", "click btn_CollectReward");
        Assert.InRange(PlayerPrefs.GetInt("Grenades") - grenades, 2, 4);
        Run("enter LootBox Player");
        Assert.False(On("btn_OpenBox"));
    }

    [Fact]
    public void J33_LootBoxWithoutVideo()
    {
        ToGameplay(1);
        // With no video ready, leaving the box hides the button and opening shows pnl_NoVideo. OK
        // then closes the panel without paying.
        IntegrationManager.RewardedVideoReady = false;
        Run("enter LootBox Player", "exit LootBox Player");
        Assert.False(On("btn_OpenBox"));
        Run("enter LootBox Player", "click btn_OpenBox");
        Assert.True(On("pnl_NoVideo"));
        Run("click btn_OK");
        Assert.False(On("Panel"));
        Assert.Equal(0, Cash);
    }

    [Fact]
    public void J34_StoreBuysAndEquips()
    {
        ToGameplay(1);
        // Page 1 lists SMG and Sniper but not Pistol. The first SMG purchase gives the Warning
        // title, and equipping prints Item Not Purchased.
        Run("call CustomGameManager inventoryOn", "call SelectioStoreManager InitStoreManager 1");
        Assert.True(On("SMG") && On("Sniper") && !On("Pistol"));
        Run("click SMG");
        Assert.Equal("SMG", Txt("itemName"));
        Run("click btn_Purchased");
        Assert.Equal("Warning", Txt("purchaseDialogue/title"));
        Assert.Contains("Item Not Purchased", Run("call SelectioStoreManager equipeItem"));
        // With 3000 the SMG purchase sets its pref to 1, shows Owned and takes all 3000. Equipping
        // then activates myWeapon2 and closes the inventory.
        PlayerPrefs.SetInt("TotalCash", 3000);
        Run("call CustomGameManager inventoryOn", "click SMG", "call purchaseDialogue BackBtnClicked", "click btn_Purchased");
        Assert.Equal(1, PlayerPrefs.GetInt("SMG"));
        Assert.Equal("Owned", Txt("SelectioStoreManager/itemPrice"));
        Assert.Equal(0, Cash);
        Run("call SelectioStoreManager equipeItem");
        Assert.True(On("myWeapon2"));
        Assert.False(On("inventoryUI"));
    }

    [Fact]
    public void J08_StoreConfirmationBuysTheCurrentItem()
    {
        ToGameplay(1);
        PlayerPrefs.SetInt("TotalCash", 6000);
        Run("call CustomGameManager inventoryOn", "call SelectioStoreManager InitStoreManager 1", "click Sniper");
        // The dialogue is opened by hand in purchase mode. yesBtn then buys the selected Sniper,
        // leaving 6000 - 5000 = 1000, and closes the dialogue.
        Get<PurchasingPopUp>("purchaseDialogue").isPurchase = true;
        Find("purchaseDialogue").SetActive(true);
        Run("click yesBtn");
        Assert.Equal(1, PlayerPrefs.GetInt("Sniper"));
        Assert.Equal(1000, Cash);
        Assert.False(On("purchaseDialogue"));
    }

    [Fact]
    public void J35_HudShowsMissionState()
    {
        ToGameplay(1);
        UIGamePlayManager hud = UIGamePlayManager.Instance;
        hud.UpdateCollectedCash(40);
        Assert.Equal("$ 40", Txt("CashTxt"));
        hud.SetCallerStatus(true);
        hud.SetShootBtnStatus(false);
        Assert.True(On("CallerPanel") && !On("ShootBtn"));
        MissionPoint mp = MissionPoint.instance;
        AldeVia.LevelType[] types = { AldeVia.LevelType.Bike_Steeling_Roaming, AldeVia.LevelType.Vehicle_Steeling_Roaming, AldeVia.LevelType.Kill_Civillians, AldeVia.LevelType.Kill_Gangsters };
        string[] groups = { "OnBikeRidingMissionUI0", "OnCarRidingMissionUI0", "OnCiviliansKillsMissionUI0", "OnGangsterKillsMissionUI0" };
        // Each pass first shows Box_Delivery, which must hide the previous pass's group (index (i
        // + 3) % 4, so group 3 when i is 0). Type i must then show group i alone.
        for (int i = 0; i < 4; i++)
        {
            mp.typeOfLevel = AldeVia.LevelType.Box_Delivery;
            hud.UpdateMissionMainUI(mp);
            Assert.True(On("OnBoxDelivery0") && !On(groups[(i + 3) % 4]));
            mp.typeOfLevel = types[i];
            hud.UpdateMissionMainUI(mp);
            for (int j = 0; j < 4; j++) Assert.Equal(i == j, On(groups[j]));
            Assert.False(On("OnBoxDelivery0"));
        }
        mp.typeOfLevel = AldeVia.LevelType.Box_Delivery;
        hud.UpdateMissionMainUI(mp);
        hud.ResetMissionUI();
        Assert.False(On("OnBoxDelivery0"));
        hud.UpdateCivilianKillsCount(4);
        hud.UpdateTargetKillsCount(2, 5);
        Assert.Equal("2/5", Txt("GangsterKillCountTxt"));
        Assert.Equal("4", Txt("CiviliansKillCountTxt"));
        // Threat level 2 shows ThreatMark1 but not ThreatMark2, and level 0 hides the whole panel.
        hud.UpdatePoliceThreatStatus(2, 5);
        Assert.True(On("PoliceThreat") && On("ThreatMark1") && !On("ThreatMark2"));
        hud.UpdatePoliceThreatStatus(0, 5);
        Assert.False(On("PoliceThreat"));
        // 3725 s is 1 h 2 m 5 s. The car timer shows 70 - 10 = 60 s as 00h 01m 00s.
        hud.SetTimer(3725);
        Assert.Equal("01h 02m 05s", Txt("TimerTxt"));
        hud.SetCarTimer(70, 10, false);
        Assert.Equal("00h 01m 00s", Txt("_carRideTimeTxt"));
        hud.SetBikeTimer(70, 10, true);
        // After 1.1 s the car timer text reads alpha 0.5 and the bike timer text 1, both to two
        // decimals.
        Run("wait 1.1");
        Assert.Equal(0.5f, Get<Text>("_carRideTimeTxt").color.a, 2);
        Assert.Equal(1f, Get<Text>("_bikeRideTimeTxt").color.a, 2);
    }

    [Fact]
    public void J36_TouchPadTurnsTheCamera()
    {
        ToGameplay(1);
        CustomTouchPad pad = Get<CustomTouchPad>("CustomTouchPad");
        // A 100 px drag turns xRotation by 100 * 1.5 / 30 = 5, and a huge vertical drag clamps
        // yRotation at -60.
        Run("call CustomTouchPad TouchStart true", "touch began 900 360", "touch moved 1000 360");
        Assert.Equal(100 * 1.5f / 30f, pad.xRotation, 3);
        Run("touch moved 1000 5000");
        Assert.Equal(-60, pad.yRotation, 3);
        Run("touch ended 1000 360");
        float yaw = pad.xRotation;
        // A touch starting at x 50 leaves yaw unchanged, unlike the one at 900. Holding L for 1 s
        // adds 1.5 * 3 = 4.5.
        Run("touch began 50 360", "touch moved 100 360");
        Assert.Equal(yaw, pad.xRotation, 3);
        Run("key L 1");
        Assert.Equal(yaw + 1.5f * 3f, pad.xRotation, 2);
    }

    [Fact]
    public void J37_PointerTurnsTowardsTheDrop()
    {
        ToGameplay(1);
        Run("wait 5");
        // The angle is compared on the level plane (y zeroed) and must be under 1 degree after 5
        // s.
        Vector3 to = Find("Drop").transform.position - Find("Pointer").transform.position;
        to.y = 0;
        Assert.True(Quaternion.Angle(Quaternion.LookRotation(to), Find("Pointer").transform.rotation) < 1);
        Get<TargetLocator>("TargetLocator").setTarget(null, false);
        Assert.False(On("Pointer"));
    }

    [Fact]
    public void J38_EnemyChasesThePlayer()
    {
        ToGameplay(1);
        float start = Vector3.Distance(Find("Enemy").transform.position, Find("Player").transform.position);
        Run("wait 1");
        // After 1 s the agent must be heading for the player and have closed part of the starting
        // distance.
        Assert.Equal(Find("Player").transform.position, Get<UnityEngine.AI.NavMeshAgent>("Enemy").destination);
        Assert.True(Vector3.Distance(Find("Enemy").transform.position, Find("Player").transform.position) < start);
    }

    [Fact]
    public void J39_MiniMap()
    {
        ToGameplay(1);
        // Trim drops the whitespace around the printed radius.
        Assert.Equal("75", Run("call InnerMap getMapRadius").Trim());
        Get<MapArrow>("MapArrow").rotate(Quaternion.Euler(0, 0, 30));
        // A 30 degree turn about z must read back as eulerAngles.z 30, to two decimals.
        Assert.Equal(30, Find("MapArrow").transform.rotation.eulerAngles.z, 2);
        Assert.NotNull(Get<MarkerGroup>("MarkerGroup").MarkerGroupRect);
        MapArrow bare = new GameObject("bare").AddComponent<MapArrow>();
        // Without a RectTransform, rotate must throw and print RectTransform not found.
        Assert.Contains("RectTransform not found", Output(() => Assert.ThrowsAny<System.Exception>(() => bare.rotate(Quaternion.identity))));
    }

    [Fact]
    public void J40_SteeringResets()
    {
        ToGameplay(1);
        float raised = float.NaN;
        // raised starts as NaN, so the final assert passes only if the listener ran with 0.
        Get<Slider>("steerReset/Slider").onValueChanged.AddListener(v => raised = v);
        Run("call steerReset resetSteer");
        Assert.Equal(0, Get<Slider>("steerReset/Slider").value);
        Assert.Equal(0, raised);
    }

    [Fact]
    public void J41_CollisionNamesTheCollider()
    {
        ToGameplay(1);
        // A hit must print the collider's name.
        Assert.Contains("PoliceCarWelsalin", Run("hit Player PoliceCarWelsalin"));
    }
}
