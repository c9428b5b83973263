/*
 * Gameplay HUD controller reached through the static Instance. Other code pushes cash, kill
 * counts, police threat and timers into it, and it chooses which mission-specific widget groups
 * are visible. Instance is set in Start only while empty, so the first one to start keeps the slot
 * and a later duplicate leaves it unchanged. Each mission type has one group of GameObjects.
 * UpdateMissionMainUI turns off the other four groups and turns on the one matching the
 * MissionPoint's level type, and ResetMissionUI turns all five off.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UIGamePlayManager : MonoBehaviour
{
	public static UIGamePlayManager Instance;

	public UIPlayerDie playerDeadUI;

	public UICallMission MissionReceived;

	public UIFailedMission MissionFailed;

	public UICompletedMission MissionCompleted;

	public GameObject[] OnBoxDelivery;

	public GameObject[] OnCarRidingMissionUI;

	public GameObject[] OnBikeRidingMissionUI;

	[Space(10.0f)]
	[Header("HUD Elements")]
	public Text CashTxt;

	public GameObject[] OnGangsterKillsMissionUI;

	public GameObject[] OnCiviliansKillsMissionUI;

	public Text TimerTxt;

	public Text _carRideTimeTxt;

	public Text _bikeRideTimeTxt;

	public Text GangsterKillCountTxt;

	public Text CiviliansKillCountTxt;

	public GameObject ShootBtn;

	public GameObject CallerPanel;

	public PoliceFine PoliceThreat;

	private void Start()
	{
		if (Instance == null)
		{
			Instance = this;
		}
	}

	public void UpdateCollectedCash(int value)
	{
		CashTxt.text = "$ " + value;
	}

	public void SetCallerStatus(bool active)
	{
		CallerPanel.SetActive(active);
	}

	public void SetShootBtnStatus(bool _enable)
	{
		ShootBtn.SetActive(_enable);
	}

	public void Shooting(bool _shoot)
	{
	}

	public void ResetMissionUI()
	{
		// An empty array is simply skipped, but a null element throws and leaves the remaining
		// groups untouched.
		foreach (GameObject item in OnCiviliansKillsMissionUI)
		{
			item.SetActive(false);
		}
		foreach (GameObject item in OnGangsterKillsMissionUI)
		{
			item.SetActive(false);
		}
		foreach (GameObject item in OnBikeRidingMissionUI)
		{
			item.SetActive(false);
		}
		foreach (GameObject item in OnCarRidingMissionUI)
		{
			item.SetActive(false);
		}
		foreach (GameObject item in OnBoxDelivery)
		{
			item.SetActive(false);
		}
	}

	public void UpdateMissionMainUI(MissionPoint mp)
	{
		// In every branch the group being shown is enabled last, so a GameObject listed in two
		// arrays ends up active if it belongs to the shown group.
		if (mp.typeOfLevel == AldeVia.LevelType.Bike_Steeling_Roaming)
		{
			foreach (GameObject item in OnCiviliansKillsMissionUI)
			{
				item.SetActive(false);
			}
			foreach (GameObject item in OnGangsterKillsMissionUI)
			{
				item.SetActive(false);
			}
			foreach (GameObject item in OnCarRidingMissionUI)
			{
				item.SetActive(false);
			}
			foreach (GameObject item in OnBoxDelivery)
			{
				item.SetActive(false);
			}
			foreach (GameObject item in OnBikeRidingMissionUI)
			{
				item.SetActive(true);
			}
		}
		else if (mp.typeOfLevel == AldeVia.LevelType.Vehicle_Steeling_Roaming)
		{
			foreach (GameObject item in OnCiviliansKillsMissionUI)
			{
				item.SetActive(false);
			}
			foreach (GameObject item in OnGangsterKillsMissionUI)
			{
				item.SetActive(false);
			}
			foreach (GameObject item in OnBikeRidingMissionUI)
			{
				item.SetActive(false);
			}
			foreach (GameObject item in OnBoxDelivery)
			{
				item.SetActive(false);
			}
			foreach (GameObject item in OnCarRidingMissionUI)
			{
				item.SetActive(true);
			}
		}
		else if (mp.typeOfLevel == AldeVia.LevelType.Kill_Civillians)
		{
			foreach (GameObject item in OnGangsterKillsMissionUI)
			{
				item.SetActive(false);
			}
			foreach (GameObject item in OnBikeRidingMissionUI)
			{
				item.SetActive(false);
			}
			foreach (GameObject item in OnCarRidingMissionUI)
			{
				item.SetActive(false);
			}
			foreach (GameObject item in OnBoxDelivery)
			{
				item.SetActive(false);
			}
			foreach (GameObject item in OnCiviliansKillsMissionUI)
			{
				item.SetActive(true);
			}
		}
		else if (mp.typeOfLevel == AldeVia.LevelType.Kill_Gangsters)
		{
			foreach (GameObject item in OnCiviliansKillsMissionUI)
			{
				item.SetActive(false);
			}
			foreach (GameObject item in OnBikeRidingMissionUI)
			{
				item.SetActive(false);
			}
			foreach (GameObject item in OnCarRidingMissionUI)
			{
				item.SetActive(false);
			}
			foreach (GameObject item in OnBoxDelivery)
			{
				item.SetActive(false);
			}
			foreach (GameObject item in OnGangsterKillsMissionUI)
			{
				item.SetActive(true);
			}
		}
		else
		{
			// Any level type other than the four above shows the box delivery group.
			foreach (GameObject item in OnCiviliansKillsMissionUI)
			{
				item.SetActive(false);
			}
			foreach (GameObject item in OnBikeRidingMissionUI)
			{
				item.SetActive(false);
			}
			foreach (GameObject item in OnCarRidingMissionUI)
			{
				item.SetActive(false);
			}
			foreach (GameObject item in OnGangsterKillsMissionUI)
			{
				item.SetActive(false);
			}
			foreach (GameObject item in OnBoxDelivery)
			{
				item.SetActive(true);
			}
		}
	}

	public void UpdateCivilianKillsCount(int kills)
	{
		CiviliansKillCountTxt.text = kills.ToString();
	}

	public void UpdateTargetKillsCount(int killTarget, int totalTarget)
	{
		print("Killed: " + killTarget);
		GangsterKillCountTxt.text = killTarget + "/" + totalTarget;
	}

	public void UpdatePoliceThreatStatus(int currentThreat, int totalThreat)
	{
		// The threat badge is visible only while currentThreat is above 0, but the level is passed
		// to PoliceThreat in both cases.
		if (currentThreat > 0)
		{
			PoliceThreat.gameObject.SetActive(true);
		}
		else
		{
			PoliceThreat.gameObject.SetActive(false);
		}
		PoliceThreat.setThreatLevel(currentThreat);
	}

	public void SetTimer(float t)
	{
		// Formats whole seconds as hours, minutes and seconds, so 75.9 s shows "00h 01m 15s".
		TimeSpan timeSpan = TimeSpan.FromSeconds(t);
		string text = string.Format("{0:D2}h {1:D2}m {2:D2}s", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
		TimerTxt.text = text;
	}

	public void SetBikeTimer(float totalTime, float rideTime, bool enable)
	{
		// Shows the remaining time, totalTime minus rideTime: 120 and 45 give "00h 01m 15s". A
		// negative remainder makes each part negative, and D2 prints it with a minus sign, such as
		// "-01".
		TimeSpan timeSpan = TimeSpan.FromSeconds(totalTime - rideTime);
		string text = string.Format("{0:D2}h {1:D2}m {2:D2}s", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
		_bikeRideTimeTxt.text = text;
		if (enable)
		{
			// enable fades the text to full opacity over one second, otherwise to half; the true
			// argument makes the fade ignore Time.timeScale.
			_bikeRideTimeTxt.CrossFadeAlpha(1f, 1f, true);
		}
		else
		{
			_bikeRideTimeTxt.CrossFadeAlpha(0.5f, 1f, true);
		}
	}

	public void SetCarTimer(float totalTime, float rideTime, bool enable)
	{
		// Same remaining-time display and fade as SetBikeTimer, applied to the car ride text.
		TimeSpan timeSpan = TimeSpan.FromSeconds(totalTime - rideTime);
		string text = string.Format("{0:D2}h {1:D2}m {2:D2}s", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
		_carRideTimeTxt.text = text;
		if (enable)
		{
			_carRideTimeTxt.CrossFadeAlpha(1f, 1f, true);
		}
		else
		{
			_carRideTimeTxt.CrossFadeAlpha(0.5f, 1f, true);
		}
	}
}
