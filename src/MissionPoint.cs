/*
 * Scene component holding one level's mission objects, audio, checkpoints and level type; Awake
 * exposes the most recently awakened one as instance.
 */
using UnityEngine;

public class MissionPoint : MonoBehaviour
{
	public static MissionPoint instance;

	public int levelNo;

	public GameObject pickForBike, dropForBike, pickedObj;

	public AudioSource audMission;

	public AudioClip clipMission;

	public GameObject[] levelCheckPoints;

	public GameObject VehicleFinalPoint;

	public bool isCheckCount;

	public AldeVia.LevelType typeOfLevel;

	void Awake()
	{
		instance = this;
	}
}
