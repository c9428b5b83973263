/*
 * Drives a vehicle checkpoint race: checkpoints are shown one at a time in order, each reached one
 * pays 10 cash, and reaching all of them, or a finalPoint trigger, completes the mission. Start
 * takes the UI text and sound, and on levels 2 and 3 the checkpoint list, from the scene
 * singletons. Update reveals the next checkpoint and refreshes the counter.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckPointsVehicle : MonoBehaviour
{
    [SerializeField] private GameObject[] checkPoints;
    [SerializeField] private AudioSource aud;
    [SerializeField] private AudioClip clp;
    [SerializeField]private  GameObject finalPoint;


    /// <summary>
    /// Count of checkpoints reached so far, which is also the index of the next one to show.
    /// </summary>
    int i;

    [SerializeField]
    Text checkPointCounter;




    // Use this for initialization
    void Start ()
    {
        checkPointCounter = CustomGameManager.Instance.checkPointText;
        aud = MissionPoint.instance.audMission;
        clp = MissionPoint.instance.clipMission;

        if (MissionPoint.instance.levelNo == 2)
        {
            checkPoints = MissionPoint.instance.levelCheckPoints;
            finalPoint = MissionPoint.instance.VehicleFinalPoint;
        }

        if (MissionPoint.instance.levelNo == 3)
        {
            checkPoints = MissionPoint.instance.levelCheckPoints;
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (gameObject.GetComponent<AIVehicle>().vehicleStatus == VehicleStatus.Player)
        {
            checkPointCounter.text = "" + i + "/" + checkPoints.Length.ToString();
        }






        // Only checkpoint i is switched on here, so later ones appear one at a time as i rises.
        if (i < checkPoints.Length && checkPoints[i] != null)
        {
            checkPoints[i].SetActive(true);
        }
    }

    void OnTriggerEnter (Collider other)
    {
        if (other.gameObject.tag == "CheckPointVehicle" && gameObject.GetComponent<AIVehicle>().vehicleStatus == VehicleStatus.Player)
        {
            // Destroy takes effect at the end of the frame, so other is still usable in the lines
            // below.
            Destroy(other.gameObject);
            aud.PlayOneShot(clp);
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 10);

            other.gameObject.SetActive(false);
            i++;

            if (i == checkPoints.Length)
            {
                print("Vehicle Check Points Done");
                CustomGameManager.Instance.MissionCompletedFunction();
            }



        }

        if (other.gameObject.tag == "finalPoint")
        {
            CustomGameManager.Instance.MissionCompletedFunction();
        }

       
    }
}
