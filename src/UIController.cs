using UnityEngine;

public class UIController : MonoBehaviour
{
	public GameObject AlertBoxPrefab;

	public GameObject MainCanvas;

	public GameObject _LoadingPrefab;

	public void setAlert(string title, string desc, string btnMsg, string act)
	{
		// Sets up the prefab asset's component directly; nothing is instantiated here.
		AlertBox component = AlertBoxPrefab.GetComponent<AlertBox>();
		component.Setup(title, desc, btnMsg, act);
	}

	public void OpenScene(string SceneName)
	{
		// Only shows the loading screen; SceneName is not used to load anything.
		GameObject loadingScreen = Object.Instantiate(_LoadingPrefab);
		loadingScreen.transform.SetParent(MainCanvas.transform, false);
	}
}
