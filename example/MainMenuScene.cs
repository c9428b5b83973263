/*
 * Builds the main menu scene in code: a canvas holding the UIManager's screens and a loading bar
 * that targets the gameplay scene, a statistics panel, a vehicle showroom whose models live in the
 * world and whose controls live under the canvas, purchase and generic popups, a melee and gun
 * list, an alert box for UIController, and a hidden UIPopup with its fader. Screens and popups
 * that open later are built inactive. Some objects are shared: the loading bar is both UIManager's
 * LoadingBar and the showroom's loadingPanel, and the showroom's purchase popup is also the item
 * list's confirmation.
 */
using UnityEngine;
using UnityEngine.UI;
using Welsalin;

// The main menu scene "MainMenuBlockot", made in code.
static class MainMenuScene
{
    /// <summary>
    /// Returns the button's GameObject rather than the Button, since the fields it fills hold
    /// GameObjects.
    /// </summary>
    static GameObject Btn(string n, GameObject p, bool on = true) { return Make.Add<Button>(n, p, null, on).gameObject; }

    /// <summary>
    /// Makes c active objects named n0 to n(c-1), each with a Button.
    /// </summary>
    static GameObject[] Btns(string n, int c, GameObject p)
    {
        GameObject[] a = Make.Objs(n, c, p);
        foreach (GameObject g in a) g.AddComponent<Button>();
        return a;
    }

    static GameObject Rect(string n, GameObject p, bool on = true)
    {
        GameObject g = Make.Obj(n, p, null, on);
        g.AddComponent<RectTransform>();
        return g;
    }

    /// <summary>
    /// The slide runs from (0, -800, 0) to the origin after a 0.2 wait at speed 0.5; the same
    /// settings are used for the main screen and the popup.
    /// </summary>
    static UIElementAnimationController Slide(GameObject g)
    {
        UIElementAnimationController a = g.AddComponent<UIElementAnimationController>();
        a.startPos = new Vector3(0, -800, 0); a.moveToPos = Vector3.zero; a.startWait = 0.2f; a.speed = 0.5f;
        return a;
    }

    public static void Build()
    {
        GameObject canvas = Rect("Canvas", null);
        canvas.AddComponent<Canvas>();

        UIManager ui = Make.Add<UIManager>("UIManager", canvas);
        GameObject u = ui.gameObject;
        ui.MainMenuScreen = Rect("MainMenuScreen", u);
        Slide(ui.MainMenuScreen);
        // Every screen and popup beyond the main menu starts inactive.
        ui.SettingScreen = Make.Obj("SettingScreen", u, null, false);
        ui.ExitScreen = Make.Obj("ExitScreen", u, null, false);
        ui.PlayerSelectionScreen = Make.Obj("PlayerSelectionScreen", u, null, false);
        ui.rateUsPopUp = Make.Obj("rateUsPopUp", u, null, false);
        ui.moreGamePopUp = Make.Obj("moreGamePopUp", u, null, false);
        ui.privacyPolicyPopUp = Make.Obj("privacyPolicyPopUp", u, null, false);
        ui.consent = Make.Add<Button>("consent", u);
        ui.totalCash = Make.Text("totalCash", u);
        // The loading bar starts inactive; its continue button is active under it, while the
        // progress panel is inactive and its fill image starts empty at 0.
        LoadingBar bar = Make.Add<LoadingBar>("LoadingBar", u, null, false);
        GameObject lb = ui.LoadingBar = bar.gameObject;
        bar.ContinueBtn = Btn("ContinueBtn", lb);
        bar.ProgressBarPanel = Make.Obj("ProgressBarPanel", lb, null, false);
        bar.loadingSlider = Make.Add<Image>("loadingSlider", bar.ProgressBarPanel);
        bar.loadingSlider.fillAmount = 0;
        // This name is the key under which Game.Start registers GameplayScene.Build.
        bar.SceneName = "GamePlayWelsalinV3";

        Statististics st = Make.Add<Statististics>("Statististics", canvas);
        GameObject s = st.gameObject;
        st.SelectedPlayerNameTxt = Make.Text("SelectedPlayerNameTxt", s);
        st.PlayerCashTxt = Make.Text("PlayerCashTxt", s);
        st.TotalKills_CiviliansTxt = Make.Text("TotalKills_CiviliansTxt", s);
        st.TotalKills_GangstersTxt = Make.Text("TotalKills_GangstersTxt", s);
        st.GameplayTimerTxt = Make.Text("GameplayTimerTxt", s);

        // The showroom: vehicles in the world, their UI under the Canvas.
        VehicleSelection vs = Make.Add<VehicleSelection>("VehicleSelection");
        // Three inactive vehicles each get a body child whose MeshRenderer has its own new
        // Material, so no two bodies share one material object.
        vs.vehicleList = Make.Objs("vehicleList", 3, vs.gameObject, false);
        vs.vehicleBodyList = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            vs.vehicleBodyList[i] = Make.Obj("vehicleBodyList" + i, vs.vehicleList[i]);
            vs.vehicleBodyList[i].AddComponent<MeshRenderer>().sharedMaterial = new Material();
        }
        // Five colours, matching by count the five colour buttons and five colour entries below.
        vs.vehicleColorList = new[] { Color.red, Color.blue, Color.green, Color.yellow, Color.black };
        GameObject v = vs.vehicleSelection_UI = Make.Obj("vehicleSelection_UI", canvas);
        vs.vehicle_LowerLockList = Make.Objs("vehicle_LowerLockList", 3, v);
        vs.ColorBtnList = Btns("ColorBtnList", 5, v);
        vs.ColorList = Btns("ColorList", 5, v);
        // The stats entries start inactive, while the lock markers and colour buttons are active.
        vs.StatsList = Make.Objs("StatsList", 3, v, false);
        vs.vehicle_CenterLock = Make.Obj("vehicle_CenterLock", v);
        vs.buyBtn = Btn("buyBtn", v);
        vs.continueBtn = Btn("continueBtn", v);
        vs.vehicleBuy_txt = Make.Text("vehicleBuy_txt", v);
        vs.MsgPopUp = Make.Obj("MsgPopUp", canvas, null, false);
        vs.carsPanel = Make.Obj("carsPanel", canvas, null, false);
        vs.EnergyMsg = Make.Text("EnergyMsg", v);
        // mainCam is an inactive root object, outside the canvas.
        vs.mainCam = Make.Obj("mainCam", null, null, false);
        vs.loadingPanel = lb;

        // Unlike the gameplay store's popup, these buttons are built without listeners.
        PurchasingPopUp pu = Make.Add<PurchasingPopUp>("purchasingPopUp", canvas, null, false);
        GameObject pp = vs.purchasingPopUp = pu.gameObject;
        pu.title = Make.Text("title", pp);
        pu.msg = Make.Text("msg", pp);
        pu.noBtn = Btn("noBtn", pp);
        pu.yesBtn = Btn("yesBtn", pp);
        pu.backBtn = Btn("backBtn", pp);
        pu.storeBtn = Btn("storeBtn", pp);
        pu.storePop = Make.Add<inAppStore>("inAppStore", canvas, null, false).gameObject;

        ItemListController il = Make.Add<ItemListController>("ItemListController", canvas);
        GameObject ig = il.gameObject;
        string[] mn = { "Knife", "Axe", "Katana" };
        int[] mp = { 500, 1500, 3000 };
        il.meleeWeaponType = new GameMeleeWeaponType[3];
        // Values scale with index: Knife has health 30, speed 1 and price 500; Axe 60, 2 and 1500;
        // Katana 90, 3 and 3000, within the attack slider's maximum of 5.
        for (int i = 0; i < 3; i++)
            il.meleeWeaponType[i] = new GameMeleeWeaponType { meleeWeapon_name = mn[i], meleeWeapon_health = 30 * (i + 1), meleeWeapon_attackSpeed = i + 1, description = "A " + mn[i], meleeWeapon_price = mp[i] };
        il.gameWeaponType = new[] {
            new GameWeaponType { weapon_name = "Pistol", weapon_health = 40, description = "A pistol", weapon_price = 1000 },
            new GameWeaponType { weapon_name = "Rifle", weapon_health = 70, description = "A rifle", weapon_price = 2500 } };
        il.selectedWeaponName = Make.Text("selectedWeaponName", ig);
        il.selectedWeaponHealth = Make.Text("selectedWeaponHealth", ig);
        il.selectedWeaponDescription = Make.Text("selectedWeaponDescription", ig);
        il.selectedWeaponPrice = Make.Text("selectedWeaponPrice", ig);
        il.itemPrice = Make.Text("itemPrice", ig);
        il.selectedDamage = Make.Add<Slider>("selectedDamage", ig);
        il.selectedDamage.maxValue = 100;
        il.selectedAttack = Make.Add<Slider>("selectedAttack", ig);
        il.selectedAttack.maxValue = 5;
        il.isMelee = true;
        il.start = Make.Add<Button>("start", ig, null, false);
        // The item list's confirmation is the same popup object as the showroom's purchasingPopUp.
        il.purchaseConfirmation = pp;

        GenericPopUp gp = Make.Add<GenericPopUp>("GenericPopUp", canvas);
        GameObject g = gp.gameObject;
        gp.title = Make.Text("title", g);
        gp.msg = Make.Text("msg", g);
        gp.btnText = Make.Text("btnText", g);
        gp.backBtn = Btn("backBtn", g, false);

        Make.Add<LoadNewSceneStart>("LoadNewSceneStart");

        // UIController gets the inactive alert box as its AlertBoxPrefab and the canvas as its
        // MainCanvas.
        UIController uc = Make.Add<UIController>("UIController");
        AlertBox ab = Make.Add<AlertBox>("AlertBox", canvas, null, false);
        ab.Title = Make.Text("Title", ab.gameObject);
        ab.Description = Make.Text("Description", ab.gameObject);
        ab.ButtonText = Make.Text("ButtonText", ab.gameObject);
        uc.AlertBoxPrefab = ab.gameObject;
        uc.MainCanvas = canvas;
        uc._LoadingPrefab = Make.Prefab("LoadingScreen");

        // UIPopup finds Header/Panel/Title, Description, Buttons/Button1-3 (each with a Text) and the Fader.
        Make.Add<FadeInOut>("Fader", canvas, "Fader");
        GameObject up = Rect("UIPopup", canvas);
        // The popup starts fully hidden: alpha 0, zero scale, its slide disabled and its
        // non-public visibility false.
        up.AddComponent<CanvasGroup>().alpha = 0;
        Slide(up).enabled = false;
        up.AddComponent<UIPopup>().Set("visibility", false);
        up.transform.localScale = Vector3.zero;
        // Builds the chain UIPopup/Header/Panel/Title.
        Make.Text("Title", Make.Obj("Panel", Make.Obj("Header", up)));
        Make.Text("Description", up);
        GameObject bs = Make.Obj("Buttons", up);
        // The loop runs i = 1 to 3, giving Button1, Button2 and Button3 under Buttons, each with a
        // Text child.
        for (int i = 1; i < 4; i++) Make.Text("Text", Btn("Button" + i, bs));

        Make.Add<CharacterRotation>("CharacterRotation");
        GameObject bg = Make.Obj("repeatBackground");
        // The background's material gets a texture of its own.
        bg.AddComponent<MeshRenderer>().sharedMaterial = new Material { mainTexture = new Texture() };
        bg.AddComponent<repeatBackground>();
    }
}
