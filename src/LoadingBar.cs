/*
 * Swaps the continue button for a progress panel and loads the named scene asynchronously,
 * mirroring load progress in an Image fill amount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingBar : MonoBehaviour {
    
     public Image loadingSlider;
     public GameObject ContinueBtn;
     public GameObject ProgressBarPanel;
     public string SceneName;
     float value;

    public void ContinueBtnPressed()
    {
        ContinueBtn.SetActive(false);
        ProgressBarPanel.SetActive(true);


        StartCoroutine(loadAsync(SceneName));
    }

    IEnumerator loadAsync(string levelName)
    {
        yield return new WaitForSeconds(0.1f);
		AsyncOperation operation = SceneManager.LoadSceneAsync(levelName);
        while (!operation.isDone)
        {
            loadingSlider.fillAmount = operation.progress;
            // Yielding a bool just resumes on the next frame, so the fill is updated once per
            // frame until the load finishes.
            yield return operation.isDone;
        }
    }

}
