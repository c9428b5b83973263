/*
 * Runs a checkpoint mission for the object it sits on. Checkpoints are revealed one at a time and
 * counted. Each reached one pays 10 cash and briefly shows collectStuff while freezing this
 * Rigidbody, and the last one completes the mission. Colliding with an object tagged
 * PoliceCarWelsalin ends the game as arrested. Every frame it also switches the objects in array
 * on within 50 units and off beyond.
 */
using UnityEngine;
using UnityEngine.UI;
public class CheckPointsWelsalin : MonoBehaviour
{
    [SerializeField] private GameObject[] checkPoints;
    [SerializeField] private AudioSource aud;
    [SerializeField] private AudioClip clp;

    [SerializeField]private GameObject collectStuff;
    int i;

    [SerializeField]
    Text checkPointCounter;


   [SerializeField]private  GameObject[] array;

    // Use this for initialization
    void Start()
    {
        checkPointCounter = CustomGameManager.Instance.checkPointText;
        aud = MissionPoint.instance.audMission;
        clp = MissionPoint.instance.clipMission;

        if (MissionPoint.instance.levelNo == 1)
        {
            checkPoints = MissionPoint.instance.levelCheckPoints;
        }
    }

    // Update is called once per frame
    void Update()
    {
        GetInactiveInRadius();
        GetInactiveFalseInRadius();

        // The counter text is written only when this object is tagged Player, for example "3/8"
        // after three of eight checkpoints.
        if (gameObject.CompareTag("Player"))
        {
            checkPointCounter.text = "" + i + "/" + checkPoints.Length.ToString();
        }


        if (i < checkPoints.Length && checkPoints[i] != null)
        {
            checkPoints[i].SetActive(true);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "CheckPoint")
        {
            Destroy(other.gameObject);
            PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("TotalCash") + 10);


            collectStuff.gameObject.SetActive(true);
            // Kinematic stops physics from moving the body; SetFalseCustom undoes this and hides
            // collectStuff 0.5 seconds later.
            this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            Invoke("SetFalseCustom",0.5f);


            aud.PlayOneShot(clp);


            other.gameObject.SetActive(false);
            i++;

            if (i == checkPoints.Length)
            {
                print("Check Points Done");
                CustomGameManager.Instance.MissionCompletedFunction();
            }
        }

       
    }

    private void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.CompareTag("PoliceCarWelsalin"))
        {
            CustomGameManager.Instance.GameOverArrested();
            print("Level Failed U r Arrested");

        }
    }

    void SetFalseCustom()
    {
        collectStuff.gameObject.SetActive(false);
        this.gameObject.GetComponent<Rigidbody>().isKinematic = false;

    }

    /// <summary>
    /// A target exactly 50 units away matches neither this check nor the one in
    /// GetInactiveFalseInRadius, so it keeps its current state.
    /// </summary>
    void GetInactiveInRadius()
    {
        foreach (var target in array)
        {
            if (Vector3.Distance(transform.position, target.transform.position) < 50.0f)
            {


                target.SetActive(true);
            }
        }

    }
    void GetInactiveFalseInRadius()
    {
        foreach (var target in array)
        {
            if (Vector3.Distance(transform.position, target.transform.position) > 50.0f)
            {


                target.SetActive(false);
            }
        }
    }
}
