/*
 * Fills a pop-up's title, message and button texts and closes it from either button. Closing
 * destroys the pop-up and sets Time.timeScale back to 1, so a paused game resumes.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenericPopUp : MonoBehaviour
{
	public Text title;

	public Text msg;

	public Text btnText;

	public GameObject backBtn;

	private UIManager uiManager;

	private VehicleCamera vehicleCamera;

	private VehicleSelection vehicleSelection;

	private SoundController soundController;

	private void Start()
	{
		uiManager = FindObjectOfType<UIManager>();
		vehicleSelection = FindObjectOfType<VehicleSelection>();
		soundController = FindObjectOfType<SoundController>();
	}

	public void setPopUp(string setTitle, string setMsg, string setBtnText, string text2)
	{
		title.text = setTitle;
		msg.text = setMsg;
		btnText.text = setBtnText;
	}

	public void ButtonCLicked()
	{
		if (backBtn.activeInHierarchy)
		{
			uiManager = FindObjectOfType<UIManager>();
			vehicleCamera = FindObjectOfType<VehicleCamera>();
			Object.Destroy(base.gameObject);
			Time.timeScale = 1f;
		}
		else if (!backBtn.activeInHierarchy)
		{
			Object.Destroy(base.gameObject);
			Time.timeScale = 1f;
			// vehicleSelection comes from the lookup in Start, so the cars panel is re-shown only
			// if a VehicleSelection existed then, and only when the back button is hidden.
			if ((bool)vehicleSelection)
			{
				vehicleSelection.carsPanel.SetActive(true);
			}
		}
	}

	public void BackButtonCLicked()
	{
		uiManager = FindObjectOfType<UIManager>();
		if ((bool)uiManager)
		{
			print("game over ");
		}
		Object.Destroy(base.gameObject);
		Time.timeScale = 1f;
	}
}
