/*
 * Runs one mission per scene load. Awake reads the saved mission index from PlayerPrefs, replaces
 * any value above 8 with a random one from 0 to 8, and uses it to place the player; Start then
 * turns on that mission's objects. UI buttons call AcceptButton to begin the mission, and it ends
 * through MissionCompletedFunction or through the delayed failure panel, which is reached from
 * kill reports, the countdown in Update, or arrest and water triggers. Cash lives in the
 * PlayerPrefs key TotalCash, and mission rewards, the loot-box video and the store all add to it.
 * Instance is set in Awake, so FadeWelsalin and waterDamage reach this manager only once it has
 * woken.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CustomGameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake when empty. A manager destroyed with an earlier scene compares equal to null
    /// under Unity's object equality, so the manager in a reloaded scene takes its place.
    /// </summary>
    public static CustomGameManager Instance;

    public GameObject Player;
    public GameObject Tomy;


    public Material playerMaterial;

    /// <summary>
    /// MissionObjects, MissionStartObject and SpawnPoint are indexed by currentMissionNumber, which
    /// can be anything from 0 to 8, so each needs nine entries. Vehicles is read only for missions
    /// 0 and 2.
    /// </summary>
    public GameObject[] MissionObjects;
    public GameObject[] MissionStartObject, MissionEndObject;
    public GameObject[] Vehicles;
    public Transform[] SpawnPoint;

    public GameObject ShowHidePanel, MissionHandlerPanel, PausePanel, CongratulationScreen, MissionFailedPanel;
    /// <summary>
    /// Indexed by PlayerSelection.currentIndex in Awake, so it needs an entry for every selectable
    /// skin.
    /// </summary>
    public Texture[] playerTextures;
    public GameObject[] PlayerAccessories;


    public string[] LevelObjectives;
    /// <summary>
    /// Indexed by currentMissionNumber when a mission completes.
    /// </summary>
    public int[] MissionCash;
    public float[] MissionTime;

    public Text MissionReward, TotalCoins;


    /// <summary>
    /// Counts GangsterKilled calls since the scene loaded, and is compared against the current
    /// mission's kill target.
    /// </summary>
    private int killed;
    /// <summary>
    /// Keeps the failure ad event to once per scene, even when ShowGameOverPanel runs many times.
    /// </summary>
    private bool called;
    /// <summary>
    /// Static, so it outlives the scene, but Awake assigns it again on every load.
    /// </summary>
    public static int currentMissionNumber;
    /// <summary>
    /// Counts down in seconds from the value given to timerStartForCar. TimeTaken counts up at the
    /// same rate and is reset only by a scene load.
    /// </summary>
    private float TotalGameTime;
    private float TimeTaken;

    /// <summary>
    /// Whole-second truncations of the two timers, rewritten every frame while the timer runs.
    /// </summary>
    private int TotalTime;
    private int TotalRtime;

    public Text TimeRemaining;

    public bool timerStart;

    public GameObject actionBtn;

    public GameObject arrestedAnim;

    public FadeWelsalin fadeWelsalin;

    public InstantiateTest PoliceCarCall;


    public Text checkPointText;
    public GameObject checkCountershow;


    public bool isMissionStart;

    public SelectioStoreManager storeManager;



    [SerializeField]
    private GameObject loading;


    private void Awake()
    {


        // A stored index past the last mission is replaced with a random mission and saved back.
        // For example, NextMission from mission 8 stores 9, and the next load picks one of 0 to 8,
        // since the integer Random.Range excludes its upper bound.
        if (PlayerPrefs.GetInt("CurrentMission") > 8)
        {

            PlayerPrefs.SetInt("CurrentMission", UnityEngine.Random.Range(0, 9));
            currentMissionNumber = PlayerPrefs.GetInt("CurrentMission");
        }
        else
        {
            currentMissionNumber = PlayerPrefs.GetInt("CurrentMission");
        }

        if (currentMissionNumber > 8)
        {
            currentMissionNumber = UnityEngine.Random.Range(0, 9);
        }


        // Skins the player with the texture chosen in PlayerSelection.
        playerMaterial.mainTexture = playerTextures[PlayerSelection.currentIndex];

        Player.transform.position = SpawnPoint[currentMissionNumber].position;


        if (Instance == null)
        {
            Instance = this;
        }
    }

    void Start()
    {
        isMissionStart = false;
        // Writes 1.5 over the stored MouseSensitivity on every scene start. CustomTouchPad reads
        // this key in its own Start.
        PlayerPrefs.SetFloat("MouseSensitivity", 1.5f);
        called = false;


        // Only the current mission's root object is activated.
        MissionObjects[currentMissionNumber].SetActive(true);

        // An unset PlayMusics key reads as 0, so music starts muted until that key holds a
        // non-zero value.
        if (PlayerPrefs.GetInt("PlayMusics") == 0)
        {
            SoundManagerCustom.mute = true;
        }
        else
        {
            SoundManagerCustom.mute = false;
        }


    }

    public AudioSource SoundManagerCustom;

    void Update()
    {

        // Refreshed every frame, so cash added anywhere shows up without an explicit update.
        TotalCoins.text = "$" + PlayerPrefs.GetInt("TotalCash");

        if (timerStart)
        {
            // Time.deltaTime is scaled, so while Pause holds timeScale at 0 the countdown stops.
            TotalGameTime -= Time.deltaTime;
            TimeTaken += Time.deltaTime;

            TotalTime = (int)TotalGameTime;
            TotalRtime = (int)TimeTaken;


            // Seconds are the floored remainder, so 125.7 seconds shows as "2:05"; once the
            // time goes negative the text shows negative parts.
            string minutes = string.Format("{0:0}:{1:00}", Mathf.Floor(TotalGameTime / 60), Mathf.Floor(TotalGameTime % 60));



            TimeRemaining.text = minutes;

            // Once the countdown passes zero this runs every frame while timerStart stays true,
            // and each run schedules another delayed ShowGameOverPanel. The called flag limits the
            // ad event to one.
            if (TotalGameTime < 0)
            {
                GameOverFunction();
            }
        }

    }

    /// <summary>
    /// Invoke looks the method up by its name string, so renaming ShowGameOverPanel breaks this
    /// call without a compile error. The 3-second delay uses scaled time.
    /// </summary>
    public void GameOverFunction()
    {

        Invoke("ShowGameOverPanel", 3f);

    }

    /// <summary>
    /// The fade reaches full opacity after about 1.33 seconds (alpha 0 to 1 at 0.75 per second);
    /// FadeWelsalin then shows arrestedAnim and fades back out. The failure panel appears 3 seconds
    /// after this call.
    /// </summary>
    public void GameOverArrested()
    {
        fadeWelsalin.fadeIn();
        Invoke("ShowGameOverPanel", 3f);

     
    }

    /// <summary>
    /// May run several times. It reactivates the panel each time, but only the first run reports
    /// the ad event.
    /// </summary>
    void ShowGameOverPanel()
    {
        MissionFailedPanel.SetActive(true);
        if (!called)
        {
            called = true;
            if (IntegrationManager.Instance)
            {

                IntegrationManager.Instance.AdsPlacement(Context.AdsEvent.CustomEvent11);

            }
        }
    }

    /// <summary>
    /// Advances the stored mission index and reloads the gameplay scene. Awake on the next load
    /// turns an index past 8 into a random mission.
    /// </summary>
    public void NextMission()
    {
        PlayerPrefs.SetInt("CurrentMission", PlayerPrefs.GetInt("CurrentMission") + 1);
        SceneManager.LoadScene("GamePlayWelsalinV3");
    }

    public void Decline()
    {
        SceneManager.LoadScene("MainMenuBlockot");
    }

    /// <summary>
    /// Schedules completion 3 seconds after the kill count reaches the current mission's target: 1
    /// for missions 1 and 5, 5 for mission 4, and 3 for missions 6 and 7. Other missions ignore
    /// kills. The equality test fires once, so in mission 4 the fifth kill schedules completion and
    /// a sixth does not.
    /// </summary>
    public void GangsterKilled()
    {
        killed += 1;
        switch (currentMissionNumber)
        {
            case 1:
                if (killed == 1)
                {

                    Invoke("MissionCompletedFunction", 3f);
                }
                break;

            case 4:
                if (killed == 5)
                {

                    Invoke("MissionCompletedFunction", 3f);
                }
                break;

            case 5:
                if (killed == 1)
                {

                    Invoke("MissionCompletedFunction", 3f);
                }
                break;

            case 6:
                if (killed == 3)
                {
                    Invoke("MissionCompletedFunction", 3f);
                }
                break;

            case 7:
                if (killed == 3)
                {

                    Invoke("MissionCompletedFunction", 3f);
                }
                break;

            default:

                break;
        }
    }

    /// <summary>
    /// Sets isMissionStart, shows the mission's start object and hides MissionHandlerPanel.
    /// Missions 0 and 2 also enable their vehicle. Missions 0 to 2 show the checkpoint counter when
    /// isCheckCount is set, and they read MissionPoint.instance, so that object must exist in those
    /// missions.
    /// </summary>
    public void AcceptButton()
    {
        switch (currentMissionNumber)
        {
            case 0:
                isMissionStart = true;
                if (MissionPoint.instance.isCheckCount)
                {
                    checkCountershow.SetActive(true);

                }
                Vehicles[currentMissionNumber].SetActive(true);
                MissionStartObject[currentMissionNumber].SetActive(true);
                MissionHandlerPanel.SetActive(false);
                break;
            case 1:
                isMissionStart = true;
                if (MissionPoint.instance.isCheckCount)
                {
                    checkCountershow.SetActive(true);

                }
                MissionStartObject[currentMissionNumber].SetActive(true);
                MissionHandlerPanel.SetActive(false);
                break;
            case 2:
                isMissionStart = true;
                if (MissionPoint.instance.isCheckCount)
                {
                    checkCountershow.SetActive(true);

                }
                Vehicles[currentMissionNumber].SetActive(true);
                MissionStartObject[currentMissionNumber].SetActive(true);
                MissionHandlerPanel.SetActive(false);
                break;
            case 3:
                isMissionStart = true;
                MissionStartObject[currentMissionNumber].SetActive(true);
                MissionHandlerPanel.SetActive(false);
                break;
            case 4:
                isMissionStart = true;
                MissionStartObject[currentMissionNumber].SetActive(true);
                MissionHandlerPanel.SetActive(false);
                break;
            case 5:
                isMissionStart = true;
                MissionStartObject[currentMissionNumber].SetActive(true);
                MissionHandlerPanel.SetActive(false);
                break;
            case 6:
                isMissionStart = true;
                MissionStartObject[currentMissionNumber].SetActive(true);
                MissionHandlerPanel.SetActive(false);
                break;
            case 7:
                isMissionStart = true;
                MissionStartObject[currentMissionNumber].SetActive(true);
                MissionHandlerPanel.SetActive(false);
                break;
            case 8:
                isMissionStart = true;
                MissionStartObject[currentMissionNumber].SetActive(true);
                MissionHandlerPanel.SetActive(false);
                break;



            // Reached only for an index outside 0 to 8.
            default:
                print("No code for accept button");
                break;
        }


    }

    /// <summary>
    /// Each call adds this mission's MissionCash to TotalCash; for example, a reward of 500 on a
    /// stored 1200 leaves 1700.
    /// </summary>
    public void MissionCompletedFunction()
    {
        CongratulationScreen.SetActive(true);
        MissionReward.text = "$" + MissionCash[currentMissionNumber].ToString();
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + MissionCash[currentMissionNumber]);

        if (IntegrationManager.Instance)
        {

            IntegrationManager.Instance.AdsPlacement(Context.AdsEvent.CustomEvent12);

        }
    }



    /// <summary>
    /// Stopping timeScale freezes the countdown and any pending Invoke delays. Resume, Restart and
    /// HOme set it back to 1, which matters because timeScale carries over into the next scene.
    /// </summary>
    public void Pause()
    {
        Time.timeScale = 0;
        if (IntegrationManager.Instance)
        {

            IntegrationManager.Instance.AdsPlacement(Context.AdsEvent.CustomEvent10);

        }
        PausePanel.SetActive(true);
    }

    public void Resume()
    {
        Time.timeScale = 1;
        PausePanel.SetActive(false);
    }

    public void Restart()
    {
        Time.timeScale = 1;
        if (IntegrationManager.Instance)
        {

            IntegrationManager.Instance.AdsPlacement(Context.AdsEvent.CustomEvent01);

        }
        loading.SetActive(true);
        SceneManager.LoadScene("GamePlayWelsalinV3");
    }

    public void HOme()
    {
        Time.timeScale = 1;
        if (IntegrationManager.Instance)
        {

            IntegrationManager.Instance.AdsPlacement(Context.AdsEvent.CustomEvent01);

        }
        loading.SetActive(true);
        SceneManager.LoadScene("MainMenuBlockot");
    }

    /// <summary>
    /// Restarts the countdown at gameTimeTotal seconds and turns it on or off. TimeTaken keeps
    /// accumulating across calls.
    /// </summary>
    public void timerStartForCar(bool status, float gameTimeTotal)
    {
        TotalGameTime = gameTimeTotal;
        timerStart = status;
    }

    void OnEnable()
    {
        // The event is static, so the handler must be removed in OnDisable; otherwise the
        // destroyed manager would still be called after the scene unloads.
        LootBox.LootBoxScreen.OpenBoxButton += OnOpenBox;
    }
    void OnDisable()
    {
        LootBox.LootBoxScreen.OpenBoxButton -= OnOpenBox;
    }

    /// <summary>
    /// Nothing happens without an IntegrationManager. When a rewarded video is ready, the loot-box
    /// screen gets OnWatchVideo as its callback; when none is ready, the screen shows its no-video
    /// panel instead.
    /// </summary>
    void OnOpenBox()
    {

        if (IntegrationManager.Instance)
        {
            if (IntegrationManager.Instance.HasRewardedVideo())
            {
                if (FindObjectOfType<LootBox.LootBoxScreen>())
                {
                    FindObjectOfType<LootBox.LootBoxScreen>().InitWatchVideoPanel(true, OnWatchVideo);
                }

            }
            else
            {
                FindObjectOfType<LootBox.LootBoxScreen>().InitNoVideoPanel(true);
            }
        }
    }

    /// <summary>
    /// The 200 cash is added only inside the callback that ShowRewardedVideo runs.
    /// </summary>
    void OnWatchVideo()
    {
        if (IntegrationManager.Instance.HasRewardedVideo())
        {
            IntegrationManager.Instance.ShowRewardedVideo(() =>
            {
                PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 200);
                FindObjectOfType<LootBox.LootBoxScreen>().VideoCompleted();
            });
        }

    }

    public GameObject[] myWeapon;
    public GameObject controlUI;
    public GameObject inventoryUI;

    /// <summary>
    /// Turns every weapon off, then activates entry x and hands it to both the shooter and melee
    /// managers on Player. x must be within myWeapon.
    /// </summary>
    public void setWeapon(int x)
    {

        foreach (var item in myWeapon)
        {
            item.SetActive(false);
        }

        Player.GetComponent<vShooterManager>().SetRightWeapon(null);
        Player.GetComponent<vShooterManager>().SetRightWeapon(null);


        myWeapon[x].SetActive(true);
        Player.GetComponent<vShooterManager>().SetRightWeapon(myWeapon[x]);
        Player.GetComponent<vMeleeManager>().SetRightWeapon(myWeapon[x]);




    }

    /// <summary>
    /// Hides every weapon object before the Player's collect controller drops the held one.
    /// </summary>
    public void dropWeapon()
    {


        foreach (var item in myWeapon)
        {
            item.SetActive(false);
        }
        Player.GetComponent<vCollectShooterMeleeControl>().dropMyWeapon();



    }


    public void inventoryOn()
    {
        inventoryUI.SetActive(true);
    }

    public void inventoryOff()
    {
        inventoryUI.SetActive(false);
    }

    public void shootTank()
    {
    }


    [SerializeField]
    GameObject touchPadZ;

    [SerializeField]
    GameObject tankShootBtn;
    /// <summary>
    /// Shows or hides the tank touch pad and shoot button together.
    /// </summary>
    public void tankTouchPad(bool _status)
    {


        touchPadZ.SetActive(_status);
        tankShootBtn.SetActive(_status);


    }

    [SerializeField]
    GameObject misssionObjectiveText;
    public void missionObjectiveInGameplay()
    {
        misssionObjectiveText.SetActive(true);
    }
}
