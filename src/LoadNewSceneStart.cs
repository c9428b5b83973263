using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadNewSceneStart : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void GamePlay()
	{
        // Reset before loading so the Gameplay scene starts at mission 0.
        CustomGameManager.currentMissionNumber = 0;
		SceneManager.LoadScene("Gameplay");
	}
}
