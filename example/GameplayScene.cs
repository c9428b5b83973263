/*
 * Builds the gameplay scene as a graph of GameObjects: a player with controller and mission
 * scripts, a car and a bike, mission start and end points, an enemy, and a canvas holding the
 * panels, loot boxes and store the scripts are given. Components are linked through public fields
 * or, for non-public ones, through Make.Set by exact field name. Several objects are shared
 * between scripts, such as the final point, the pick and drop points and the mission start and
 * end, so one object serves more than one owner. Creation order matters where the inline notes say
 * so.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
using UnityEngine.Events;
using LootBox;

// The gameplay scene "GamePlayWelsalinV3", made in code.
static class GameplayScene
{
    /// <summary>
    /// Reorders Make.Obj's parameters so the active flag comes before the tag; calls read O(name,
    /// parent, active, tag).
    /// </summary>
    static GameObject O(string n, GameObject p = null, bool on = true, string tag = null) { return Make.Obj(n, p, tag, on); }
    static Text T(string n, GameObject p) { return Make.Text(n, p); }
    /// <summary>
    /// Makes c inactive objects named n0 to n(c-1) under p, e.g. Off("ThreatMark", 5, ...) gives
    /// ThreatMark0 to ThreatMark4.
    /// </summary>
    static GameObject[] Off(string n, int c, GameObject p = null) { return Make.Objs(n, c, p, false); }

    /// <summary>
    /// A listener is attached only when one is passed, so a button built with null does nothing
    /// when clicked unless a script adds one.
    /// </summary>
    static Button B(string n, GameObject p, UnityAction a = null, bool on = true)
    {
        Button b = Make.Add<Button>(n, p, null, on);
        if (a != null) b.onClick.AddListener(a);
        return b;
    }

    /// <summary>
    /// Like Off, but each object gets a collider and the shared tag and has no parent;
    /// Bodies("CheckPoint", 3, "CheckPoint") yields inactive CheckPoint0 to CheckPoint2.
    /// </summary>
    static GameObject[] Bodies(string n, int c, string tag)
    {
        GameObject[] a = new GameObject[c];
        for (int i = 0; i < c; i++) a[i] = Make.Body(n + i, null, tag, false);
        return a;
    }

    /// <summary>
    /// Store sliders use a 0 to 100 range, which holds every damage and attack speed value in the
    /// store table below.
    /// </summary>
    static Slider Sl(string n, GameObject p)
    {
        Slider s = Make.Add<Slider>(n, p);
        s.maxValue = 100;
        return s;
    }

    /// <summary>
    /// Each vehicle is a collider body tagged Vehicle, with an AIVehicle set to Player status and
    /// an active child tagged Parent.
    /// </summary>
    static GameObject Vehicle(string n, bool on)
    {
        GameObject v = Make.Body(n, null, "Vehicle", on);
        v.AddComponent<AIVehicle>().vehicleStatus = VehicleStatus.Player;
        O("Parent", v, true, "Parent");
        return v;
    }

    /// <summary>
    /// The Animator starts disabled and the box gets a ParticleSystem child; LootBoxController's
    /// fields are filled by name through Set, which throws MissingFieldException if a name matches
    /// no field on the type or its bases. The sprite carries the box's name.
    /// </summary>
    static void Box(string n, GiftType t, GameGifts g, LootBoxScreen s)
    {
        GameObject b = Make.Body(n);
        Animator an = b.AddComponent<Animator>();
        an.enabled = false;
        Make.Add<ParticleSystem>("ParticleSystem", b);
        b.AddComponent<LootBoxController>().Set("gifts", g).Set("gift", t).Set("spr_gift", new Sprite { name = n }).Set("anim_Box", an).Set("looBoxScreen", s);
    }

    public static void Build()
    {
        GameObject canvas = O("Canvas");
        canvas.AddComponent<Canvas>();

        GameObject pl = Make.Body("Player", null, "Player");
        pl.AddComponent<Rigidbody>();
        pl.AddComponent<Invector.CharacterController.vThirdPersonController>();
        pl.AddComponent<vShooterManager>();
        pl.AddComponent<vMeleeManager>();
        pl.AddComponent<vCollectShooterMeleeControl>();
        CheckPointsWelsalin cpw = pl.AddComponent<CheckPointsWelsalin>();
        pl.AddComponent<waterDamage>();
        InstantiateTest it = pl.AddComponent<InstantiateTest>();
        pl.AddComponent<testingScript>();
        // Three inactive weapon objects, myWeapon0 to myWeapon2, sit under the player; the same
        // array is handed to the game manager below.
        GameObject[] weapons = Off("myWeapon", 3, pl);
        // CheckPointsWelsalin's non-public fields get an inactive collectStuff child and two props
        // placed 20 and 200 units along z.
        cpw.Set("collectStuff", O("collectStuff", pl, false)).Set("array", new[] { O("Props0").At(0, 0, 20), O("Props1").At(0, 0, 200) });

        // After Player, so the vehicle's checkpoint counter is written last in a frame.
        GameObject car = Vehicle("Car", false), bike = Vehicle("Bike", true).At(10, 0, 5), fin = Make.Body("finalPoint", null, "finalPoint").At(0, 0, 150);
        // The car starts inactive and gets three inactive checkpoints of its own; its final point
        // at z 150 is also given to MissionPoint below.
        car.AddComponent<CheckPointsVehicle>().Set("checkPoints", Bodies("CheckPointVehicle", 3, "CheckPointVehicle")).Set("finalPoint", fin);
        // The pick point is active at x 30, the drop point starts inactive at x 90, and the picked
        // object is an inactive child of the bike; MissionPoint receives these same three objects.
        GameObject pick = Make.Body("pick", null, "pick").At(30, 0, 0), drop = Make.Body("drop", null, "drop", false).At(90, 0, 0), po = O("pickedObject", bike, false);
        bike.AddComponent<BikePickDrop>().Set("pickPoint", pick).Set("dropPoint", drop).Set("pickedObject", po);

        MissionPoint mp = Make.Add<MissionPoint>("MissionPoint");
        mp.levelNo = 1;
        mp.isCheckCount = true;
        mp.typeOfLevel = AldeVia.LevelType.Kill_Gangsters;
        mp.audMission = Make.Add<AudioSource>("audMission", mp.gameObject);
        mp.clipMission = new AudioClip("clipMission");
        // The assignment's value is the array itself, so MissionPoint and CheckPointsWelsalin hold
        // one and the same three checkpoints.
        cpw.Set("checkPoints", mp.levelCheckPoints = Bodies("CheckPoint", 3, "CheckPoint"));
        mp.VehicleFinalPoint = fin;
        mp.pickForBike = pick;
        mp.dropForBike = drop;
        mp.pickedObj = po;

        // The mission start begins inactive at z 40, with a sphere collider and a minimap item.
        GameObject ms = Make.Obj("MissionStart", null, null, false).At(0, 0, 40);
        ms.AddComponent<SphereCollider>();
        ms.AddComponent<bl_MiniMapItem>();
        // At sets the world position, so Girls sits at (5, 0, 40) even though it is a child of
        // MissionStart.
        GameObject girls = ms.AddComponent<MissionStartScript>().Girls = O("Girls", ms).At(5, 0, 40);
        foreach (GameObject g in Make.Objs("Girl", 3, girls)) g.AddComponent<Animator>();
        GameObject me = Make.Body("MissionEnd", null, null, false).At(40, 0, 55);
        // MissionEnd's girls is a separate blank prefab, not the Girls group under MissionStart.
        me.AddComponent<MissionEndScript>().girls = Make.Prefab("girls");
        O("FirstAid", null, true, "FirstAid").At(5, 0, 5);
        // This drop point at (40, 0, 60) becomes the TargetLocator's target further down.
        GameObject dropPt = O("Drop", null, true, "Drop").At(40, 0, 60);
        Make.Body("water", null, "water");
        Make.Body("PoliceCarWelsalin", null, "PoliceCarWelsalin").At(-20, 0, 0);

        GameObject en = Make.Body("Enemy").At(0, 0, 10);
        en.AddComponent<ApplyDamage>().bloodeffect = Make.Prefab("bloodeffect");
        en.AddComponent<NavMeshAgent>();
        en.AddComponent<TestAi>();

        Transform[] abc = new Transform[3];
        // Offsets are picked by index, so abc0, abc1 and abc2 land at z -30, -60 and -80; the
        // array goes into InstantiateTest's non-public abc field.
        for (int i = 0; i < 3; i++) abc[i] = O("abc" + i).At(0, 0, -new[] { 30, 60, 80 }[i]).transform;
        it.Set("abc", abc);

        CustomGameManager gm = Make.Add<CustomGameManager>("CustomGameManager");
        gm.Player = pl;
        gm.myWeapon = weapons;
        // PoliceCarCall is the InstantiateTest on the player, the same component that holds the
        // abc positions.
        gm.PoliceCarCall = it;
        gm.playerMaterial = new Material();
        gm.playerTextures = new[] { new Texture(), new Texture() };
        // Each of the nine per-mission arrays has one slot per mission index 0 to 8.
        gm.MissionObjects = Off("MissionObjects", 9);
        gm.MissionStartObject = new GameObject[9];
        gm.MissionEndObject = new GameObject[9];
        gm.Vehicles = new GameObject[9];
        gm.SpawnPoint = new Transform[9];
        gm.MissionCash = new int[9];
        for (int i = 0; i < 9; i++)
        {
            // Missions 0, 2 and 3 share the real start and end objects while the others get
            // inactive placeholders; mission 2 uses the bike and every other mission the car.
            bool ride = i == 0 || i == 2 || i == 3;
            gm.MissionStartObject[i] = ride ? ms : O("MissionStartObject" + i, null, false);
            gm.MissionEndObject[i] = ride ? me : O("MissionEndObject" + i, null, false);
            gm.Vehicles[i] = i == 2 ? bike : car;
            // Spawn points are spread 2 units apart along x, so SpawnPoint4 is at (8, 0, 0).
            gm.SpawnPoint[i] = O("SpawnPoint" + i).At(2 * i, 0, 0).transform;
            // Cash grows by 250 per mission: mission 0 pays 500 and mission 8 pays 500 + 250 * 8 =
            // 2500.
            gm.MissionCash[i] = 500 + 250 * i;
        }
        gm.SoundManagerCustom = Make.Add<AudioSource>("SoundManagerCustom");

        GameObject ui = gm.controlUI = O("controlUI", canvas);
        gm.TotalCoins = T("TotalCoins", ui);
        gm.TimeRemaining = T("TimeRemaining", ui);
        // The checkpoint counter group starts inactive, and its text is its child, so the text
        // shows only once the group is turned on.
        gm.checkCountershow = O("checkCountershow", ui, false);
        gm.checkPointText = T("checkPointText", gm.checkCountershow);
        // These three fields are non-public, so Set is used; the objective field takes the
        // GameObject of an inactive Text.
        gm.Set("touchPadZ", O("touchPadZ", ui, false)).Set("tankShootBtn", O("tankShootBtn", ui, false)).Set("misssionObjectiveText", Make.Add<Text>("misssionObjectiveText", ui, null, false).gameObject);
        gm.ShowHidePanel = O("ShowHidePanel", canvas, false);
        // The mission handler panel is the only canvas panel in this group that starts active.
        gm.MissionHandlerPanel = O("MissionHandlerPanel", canvas);
        gm.PausePanel = O("PausePanel", canvas, false);
        gm.CongratulationScreen = O("CongratulationScreen", canvas, false);
        gm.MissionReward = T("MissionReward", gm.CongratulationScreen);
        gm.MissionFailedPanel = O("MissionFailedPanel", canvas, false);
        gm.arrestedAnim = O("arrestedAnim", canvas, false);
        gm.Set("loading", O("loading", canvas, false));

        FadeWelsalin fw = gm.fadeWelsalin = Make.Add<FadeWelsalin>("FadeWelsalin", canvas);
        // The fader Image is a child of FadeWelsalin's own object.
        fw.fader = Make.Add<Image>("fader", fw.gameObject).gameObject;

        LootBoxScreen ls = Make.Add<LootBoxScreen>("LootBoxScreen", canvas);
        // Panel and InnerPanel both start inactive, so the three panels under InnerPanel stay
        // hidden whatever their own state until both are turned on.
        GameObject lg = ls.gameObject, inner = O("InnerPanel", O("Panel", lg, false), false);
        GameObject pw = O("pnl_WatchVideo", inner, false), pc = O("pnl_CollectReward", inner, false), pn = O("pnl_NoVideo", inner, false);
        // Every LootBoxScreen button is built without a listener; the open-box button sits on the
        // screen root, not in the panel, and starts inactive.
        ls.Set("pnl_WatchVideo", pw).Set("pnl_CollectReward", pc).Set("pnl_NoVideo", pn).Set("btn_WatchVideo", B("btn_WatchVideo", pw))
          .Set("btn_CollectReward", B("btn_CollectReward", pc)).Set("img_Prize", Make.Add<Image>("img_Prize", pc)).Set("btn_OK", B("btn_OK", pn))
          .Set("btn_Cancel", B("btn_Cancel", inner)).Set("btn_OpenBox", B("btn_OpenBox", lg, null, false));
        // Both boxes report to the same LootBoxScreen; this one's currency range of 100 to 200 is
        // tied to the key TotalCash, the same key Constants reads.
        Box("LootBox", GiftType.DigitalCurrency, new GameGifts { digitalCurrency = new GameCurrency { gameCurrencyKey = "TotalCash", min_CurrenyLimit = 100, max_CurrencyLimit = 200 } }, ls);
        // The grenade box gives 2 to 5 under the key Grenades.
        Box("LootBoxGrenade", GiftType.GameGrenade, new GameGifts { grenade = new GameGrenade { gameGrenadeKey = "Grenades", min_GrenadeLimit = 2, max_GrenadeLimit = 5 } }, ls);

        UIGamePlayManager um = Make.Add<UIGamePlayManager>("UIGamePlayManager", canvas);
        GameObject u = um.gameObject;
        // The four mission result screens start inactive under the UI manager.
        um.playerDeadUI = Make.Add<UIPlayerDie>("playerDeadUI", u, null, false);
        um.MissionReceived = Make.Add<UICallMission>("MissionReceived", u, null, false);
        um.MissionFailed = Make.Add<UIFailedMission>("MissionFailed", u, null, false);
        um.MissionCompleted = Make.Add<UICompletedMission>("MissionCompleted", u, null, false);
        // Each mission-type array holds a single inactive object, named with index 0, e.g.
        // OnBoxDelivery0.
        um.OnBoxDelivery = Off("OnBoxDelivery", 1, u);
        um.OnCarRidingMissionUI = Off("OnCarRidingMissionUI", 1, u);
        um.OnBikeRidingMissionUI = Off("OnBikeRidingMissionUI", 1, u);
        um.OnGangsterKillsMissionUI = Off("OnGangsterKillsMissionUI", 1, u);
        um.OnCiviliansKillsMissionUI = Off("OnCiviliansKillsMissionUI", 1, u);
        um.CashTxt = T("CashTxt", u);
        um.TimerTxt = T("TimerTxt", u);
        um._carRideTimeTxt = T("_carRideTimeTxt", u);
        um._bikeRideTimeTxt = T("_bikeRideTimeTxt", u);
        um.GangsterKillCountTxt = T("GangsterKillCountTxt", u);
        um.CiviliansKillCountTxt = T("CiviliansKillCountTxt", u);
        um.ShootBtn = O("ShootBtn", u);
        um.CallerPanel = O("CallerPanel", u, false);
        um.PoliceThreat = Make.Add<PoliceFine>("PoliceThreat", u, null, false);
        // PoliceThreat starts inactive and carries five inactive children, ThreatMark0 to
        // ThreatMark4.
        um.PoliceThreat.ThreatMark = Off("ThreatMark", 5, um.PoliceThreat.gameObject);

        TargetLocator tl = Make.Add<TargetLocator>("TargetLocator", canvas);
        // The pointer is a child of the locator and aims at the drop point made above.
        tl.Pointer = O("Pointer", tl.gameObject).transform;
        tl.target = dropPt.transform;
        tl.canShowTarget = true;

        GameObject map = O("InnerMap", canvas);
        // The map area is 200 by 150; the arrow and the marker group live under it.
        map.AddComponent<RectTransform>().sizeDelta = new Vector2(200, 150);
        map.AddComponent<InnerMap>();
        GameObject arrow = O("MapArrow", map);
        arrow.AddComponent<RectTransform>();
        arrow.AddComponent<Image>();
        arrow.AddComponent<MapArrow>();
        Make.Add<MarkerGroup>("MarkerGroup", map);

        // The reset component sits under controlUI, and its slider is passed through the
        // non-public Slider field.
        steerReset sr = Make.Add<steerReset>("steerReset", ui);
        Slider steer = Make.Add<Slider>("Slider", sr.gameObject);
        // With the minimum at -1 the slider's centre is 0.
        steer.minValue = -1;
        steer.value = 0.5f; // steered off centre, so a reset is seen
        sr.Set("Slider", steer);

        // Store: the manager wakes before its items, which find it in Awake.
        GameObject inv = gm.inventoryUI = O("inventoryUI", canvas, false);
        // The store manager is active itself but sits under the inactive inventoryUI, so it is
        // inactive in the hierarchy until inventoryUI is turned on.
        SelectioStoreManager sm = gm.storeManager = Make.Add<SelectioStoreManager>("SelectioStoreManager", inv);
        GameObject s = sm.gameObject;
        sm.ObjName = T("ObjName", s);
        sm.ObjHealth = T("ObjHealth", s);
        sm.ObjPrice = T("ObjPrice", s);
        sm.totalEarningShow = T("totalEarningShow", s);
        sm.itemName = T("itemName", s);
        sm.itemPrice = T("itemPrice", s);
        sm.itemDamage = Sl("itemDamage", s);
        sm.itemAttackSpped = Sl("itemAttackSpped", s);
        sm.itemImage = Make.Add<Image>("itemImage", s);
        sm.btn_Purchased = B("btn_Purchased", s);
        // Only the select button is wired, to equipeItem; the purchase button gets no listener
        // here.
        sm.btn_itemSelected = B("btn_itemSelected", s, sm.equipeItem);
        sm.itemLockImage = O("itemLockImage", s);
        sm.itemSelectedBg = new Sprite();
        string[] names = { "Pistol", "Revolver", "SMG", "Sniper" };
        // The four tables run in parallel by item index: Pistol 1000, 30, 40, 0; Revolver 2000,
        // 50, 25, 1; SMG 3000, 35, 90, 2; Sniper 5000, 95, 15, 2.
        int[] price = { 1000, 2000, 3000, 5000 }, dmg = { 30, 50, 35, 95 }, spd = { 40, 25, 90, 15 }, eq = { 0, 1, 2, 2 };
        sm.items = new StoreMainItems[2];
        for (int c = 0; c < 2; c++)
        {
            GameObject cat = O(c == 0 ? "Pistols" : "Rifles", s);
            O("highlight", cat, false);
            StoreMainItems m = sm.items[c] = new StoreMainItems { name = cat.name, item = cat, subItems = new StoreItem[2] };
            for (int k = 0; k < 2; k++)
            {
                // j numbers items across categories, so Pistols gets items 0 and 1 and Rifles gets
                // SMG (j = 2 * 1 + 0) and Sniper (j = 3).
                int j = 2 * c + k;
                StoreItem si = m.subItems[k] = Make.Add<StoreItem>(names[j], cat);
                O("highlight", si.gameObject, false);
                si.itemImage = Make.Add<Image>("itemImage", si.gameObject);
                si.itemImage.sprite = new Sprite();
                si.itemName = names[j];
                si.itemPrice = price[j];
                si.itemDamage = dmg[j];
                si.itemAttackSpped = spd[j];
                si.equiped_id = eq[j];
            }
        }
        // The purchase dialogue starts inactive under inventoryUI and becomes the store manager's
        // purchaseDialogue.
        PurchasingPopUp pp = Make.Add<PurchasingPopUp>("purchaseDialogue", inv, null, false);
        GameObject d = sm.purchaseDialogue = pp.gameObject;
        pp.msg = T("msg", d);
        pp.title = T("title", d);
        // Each popup button calls its own handler on the popup.
        pp.noBtn = B("noBtn", d, pp.NoBtnClicked).gameObject;
        pp.yesBtn = B("yesBtn", d, pp.YesBtnClicked).gameObject;
        pp.backBtn = B("backBtn", d, pp.BackBtnClicked).gameObject;
        pp.storeBtn = B("storeBtn", d, pp.StoreBtnClicked).gameObject;
        // The popup's storePop and the store manager's inAppStore are the same inactive object.
        pp.storePop = sm.inAppStore = Make.Add<inAppStore>("inAppStore", inv, null, false).gameObject;
        // myManager is non-public and links the popup back to the store manager.
        pp.Set("myManager", sm);

        // After CustomGameManager, whose Start stores the MouseSensitivity this Start reads.
        CustomTouchPad tp = Make.Add<CustomTouchPad>("CustomTouchPad");
        tp.tempTransform = O("tempTransform").transform;
        tp.xRotateObject = O("xRotateObject").transform;
        tp.yRotateObject = O("yRotateObject").transform;
    }
}
