/*
 * Vehicle selection screen. Counter picks which vehicle, stats panel and body are shown. Ownership
 * of each vehicle and color is kept in PlayerPrefs as Vehicle_i and Color_i flags, 1 for owned and
 * 0 for locked. Browsing updates the lock icons, buy button, price text and color buttons from
 * those flags and stores the choice as SelectedVehicle and SelectedVehicleColor. The buy buttons
 * only compare cash with the price and open the purchasing pop-up, while the PurchaseActive
 * methods set the flag and spend the cash.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleSelection : MonoBehaviour
{
	public GameObject[] vehicleList;

	public GameObject[] vehicleBodyList;

	public Color[] vehicleColorList;

	[HideInInspector]
	public int Counter;

	[HideInInspector]
	public int ColorCounter;

	private SoundController soundController;

	public GameObject loadingPanel;

	public GameObject vehicleSelection_UI;

	public GameObject MsgPopUp;

	public GameObject carsPanel;

	public GameObject mainCam;

	public Text EnergyMsg;

	public GameObject[] vehicle_LowerLockList;

	public GameObject[] ColorBtnList;

	public GameObject[] ColorList;

	public GameObject vehicle_CenterLock;

	public GameObject buyBtn;

	public GameObject continueBtn;

	public Text vehicleBuy_txt;

	public GameObject[] StatsList;

	public GameObject purchasingPopUp;

	/// <summary>
	/// Indexed by Counter, as are vehicleList, vehicleBodyList and StatsList, so each needs at
	/// least as many entries as vehicleList.
	/// </summary>
	private int[] vehiclePriceList = new int[5] { 5000, 6000, 7000, 8000, 10000 };

	private int[] colorPriceList = new int[5] { 1000, 1500, 2000, 2500, 3000 };

	private void OnEnable()
	{
		InvokeRepeating("HideBanner", 1f, 3f);
	}

	private void HideBanner()
	{
	}

	private void Awake()
	{
		// With Unlock_All at 1, every Awake marks vehicles 0 to 4 and colors 0 to 5 as owned.
		if (PlayerPrefs.GetInt("Unlock_All") == 1)
		{
			for (int i = 0; i < 5; i++)
			{
				PlayerPrefs.SetInt("Vehicle_" + i, 1);
			}
			for (int j = 0; j < 6; j++)
			{
				PlayerPrefs.SetInt("Color_" + j, 1);
			}
		}
		// ShowVehicle runs before Start's InitVehicleLock. On a first launch the Vehicle_ keys are
		// still missing, GetInt returns 0, and vehicle 0 shows as locked until Start refreshes the
		// locks.
		ShowVehicle();
		soundController = FindObjectOfType<SoundController>();
	}

	private void Start()
	{
		InitVehicleLock();
		VehicleLowerLocksEnable();
		CenterLock();
		ColorEnable();
	}

	private void ShowVehicle()
	{
		for (int i = 0; i < vehicleList.Length; i++)
		{
			vehicleList[i].SetActive(false);
		}
		vehicleList[Counter].SetActive(true);
		SetSelectedVehicle(Counter);
		StatsShow();
		CenterLock();
		ColorEnable();
	}

	private void InitVehicleLock()
	{
		// Seeding happens only when Vehicle_0 is missing: vehicle 0 is owned and the rest are
		// locked, with one key per lower-lock entry.
		if (!PlayerPrefs.HasKey("Vehicle_0"))
		{
			for (int i = 0; i < vehicle_LowerLockList.Length; i++)
			{
				if (i == 0)
				{
					PlayerPrefs.SetInt("Vehicle_" + i, 1);
				}
				else
				{
					PlayerPrefs.SetInt("Vehicle_" + i, 0);
				}
			}
		}
	}

	private void VehicleLowerLocksEnable()
	{
		for (int i = 0; i < vehicle_LowerLockList.Length; i++)
		{
			if (PlayerPrefs.GetInt("Vehicle_" + i) == 0)
			{
				vehicle_LowerLockList[i].SetActive(true);
			}
			else
			{
				vehicle_LowerLockList[i].SetActive(false);
			}
		}
	}

	public void PurchaseActiveVehicle()
	{
		PlayerPrefs.SetInt("Vehicle_" + Counter, 1);
		Constants.ConsumeTotalCash(vehiclePriceList[Counter]);
		CenterLock();
		VehicleLowerLocksEnable();
	}

	public void PurchaseActiveColor()
	{
		PlayerPrefs.SetInt("Color_" + ColorCounter, 1);
		Constants.ConsumeTotalCash(colorPriceList[ColorCounter]);
		ColorEnable();
	}

	private void ColorEnable()
	{
		for (int i = 0; i < ColorBtnList.Length; i++)
		{
			// A locked color shows its buy button and disables its swatch; an owned one hides the
			// buy button and enables the swatch.
			if (PlayerPrefs.GetInt("Color_" + i) == 0)
			{
				ColorBtnList[i].SetActive(true);
				ColorList[i].GetComponent<Button>().interactable = false;
			}
			else
			{
				ColorBtnList[i].SetActive(false);
				ColorList[i].GetComponent<Button>().interactable = true;
			}
		}
	}

	private void CenterLock()
	{
		if (PlayerPrefs.GetInt("Vehicle_" + Counter) == 0)
		{
			vehicle_CenterLock.SetActive(true);
			buyBtn.SetActive(true);
			continueBtn.GetComponent<Button>().interactable = false;
		}
		else
		{
			vehicle_CenterLock.SetActive(false);
			buyBtn.SetActive(false);
			continueBtn.GetComponent<Button>().interactable = true;
		}
		vehicleBuy_txt.text = vehiclePriceList[Counter].ToString();
	}

	private void StatsShow()
	{
		for (int i = 0; i < StatsList.Length; i++)
		{
			StatsList[i].SetActive(false);
		}
		StatsList[Counter].SetActive(true);
	}

	public void ColorBuyBtnClicked(int index)
	{
		ColorCounter = index;
		// ColorCounter is stored before the check, so PurchaseActiveColor charges for and unlocks
		// this same color.
		if (Constants.GetTotalCash() >= colorPriceList[index])
		{
			purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = true;
			print("buy success");
		}
		else
		{
			purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = false;
			print("not buy");
		}
		purchasingPopUp.SetActive(true);
		// PurchasingType is false for a color purchase here and true for a vehicle purchase in
		// vehicleBuyBtnClicked.
		purchasingPopUp.GetComponent<PurchasingPopUp>().PurchasingType = false;
	}

	public void vehicleBuyBtnClicked()
	{
		if (Constants.GetTotalCash() >= vehiclePriceList[Counter])
		{
			purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = true;
		}
		else
		{
			purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = false;
		}
		purchasingPopUp.SetActive(true);
		purchasingPopUp.GetComponent<PurchasingPopUp>().PurchasingType = true;
	}

	public void ArrowBtnClicked(string arrowName)
	{
		if (arrowName.Equals("Left"))
		{
			// Wraps around. With 5 vehicles, Left from 0 sets Counter to 5, then 4. Right from 4
			// sets it to -1, then 0.
			if (Counter == 0)
			{
				Counter = vehicleList.Length;
			}
			Counter--;
			ShowVehicle();
		}
		else
		{
			if (Counter == vehicleList.Length - 1)
			{
				Counter = -1;
			}
			Counter++;
			ShowVehicle();
		}
	}

	public void ColorClicked(int index)
	{
		// Renderer.material returns a per-renderer copy, so only this body is tinted and other
		// users of the shared material keep their color.
		vehicleBodyList[Counter].GetComponent<MeshRenderer>().material.color = vehicleColorList[index];
		SetSelectedVehicleColor(index);
	}

	public void DirectVehicleShow(int index)
	{
		// index is not range-checked and must be a valid vehicleList index.
		Counter = index;
		ShowVehicle();
	}

	public void ContinueBtnClicked()
	{
		loadingPanel.SetActive(true);
		vehicleSelection_UI.SetActive(false);
	}

	public void WatchVideoGetEnergy()
	{
	}

	public void BackBtnPopUp()
	{
		MsgPopUp.SetActive(false);
		carsPanel.SetActive(true);
	}

	public void BackBtnClicked()
	{
		vehicleSelection_UI.SetActive(false);
		mainCam.SetActive(true);
	}

	public void UnlimitedEnergyClicked()
	{
	}

	public void SetSelectedVehicle(int index)
	{
		PlayerPrefs.SetInt("SelectedVehicle", index);
	}

	public void SetSelectedVehicleColor(int index)
	{
		PlayerPrefs.SetInt("SelectedVehicleColor", index);
	}
}
