/*
 * Runs a pick-up-and-deliver mission for a vehicle while the player drives it. On level 4, Start
 * takes its pick and drop points from MissionPoint. Touching a "pick" trigger hides it and reveals
 * the drop point and the carried object, and touching "drop" completes the mission.
 */
using UnityEngine;

public class BikePickDrop : MonoBehaviour
{
    [SerializeField] private GameObject pickPoint;
    [SerializeField] private GameObject dropPoint;
    [SerializeField] private GameObject pickedObject;


    [SerializeField] private AudioSource aud;
    [SerializeField] private AudioClip clp;

    // Use this for initialization
    void Start ()
    {
		if(MissionPoint.instance.levelNo == 4)
        {
            pickPoint = MissionPoint.instance.pickForBike;
            dropPoint = MissionPoint.instance.dropForBike;
            pickedObject = MissionPoint.instance.pickedObj;

        }
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    void OnTriggerEnter (Collider other)
    {
        // Both branches act only while the AIVehicle is player-driven, so the vehicle changes
        // nothing here while it is in any other status.
        if(other.gameObject.tag == "pick" && gameObject.GetComponent<AIVehicle>().vehicleStatus==VehicleStatus.Player)
        {
            other.gameObject.SetActive(false);
            dropPoint.SetActive(true);
            pickedObject.SetActive(true);
        }

        if(other.gameObject.tag == "drop" && gameObject.GetComponent<AIVehicle>().vehicleStatus == VehicleStatus.Player)
        {
            CustomGameManager.Instance.MissionCompletedFunction();
        }
    }
}
