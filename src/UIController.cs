using UnityEngine;

public class UIController : MonoBehaviour
{
	public GameObject AlertBoxPrefab;

	public GameObject MainCanvas;

	public GameObject _LoadingPrefab;

	public void setAlert(string title, string desc, string btnMsg, string act)
	{
		// Shows a copy of the prefab under the canvas; the prefab itself is left as it is.
		GameObject alertBox = Object.Instantiate(AlertBoxPrefab);
		alertBox.transform.SetParent(MainCanvas.transform, false);
		AlertBox component = alertBox.GetComponent<AlertBox>();
		component.Setup(title, desc, btnMsg, act);
	}

	public void OpenScene(string SceneName)
	{
		// Only shows the loading screen; SceneName is not used to load anything.
		GameObject loadingScreen = Object.Instantiate(_LoadingPrefab);
		loadingScreen.transform.SetParent(MainCanvas.transform, false);
	}
}
