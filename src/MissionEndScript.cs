using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class MissionEndScript : MonoBehaviour {
    public GameObject girls;
    bool reached;
    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {

    }



    /// <summary>
    /// Unity runs an IEnumerator OnTriggerEnter as a coroutine. Only the first vehicle entry
    /// completes the mission.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider other)
	{

        if (other.gameObject.CompareTag("Vehicle") && !reached)
        {
            reached = true;
            if (CustomGameManager.currentMissionNumber != 3)
            {
                CustomGameManager.Instance.ShowHidePanel.SetActive(true);
                

                // Needs objects tagged FirstAid and Drop, or FindGameObjectWithTag returns null
                // and this throws.
                GameObject.FindGameObjectWithTag("FirstAid").transform.position =GameObject.FindGameObjectWithTag("Drop").transform.position;
                

                yield return new WaitForSeconds(2f);
                CustomGameManager.Instance.MissionCompletedFunction();

            }
            else
            {
                CustomGameManager.Instance.ShowHidePanel.SetActive(true);

                // Mission 3 spawns the girls prefab at the drop point instead of moving FirstAid.
                Instantiate(girls, GameObject.FindGameObjectWithTag("Drop").transform.position, Quaternion.identity);
                yield return new WaitForSeconds(2f);
                CustomGameManager.Instance.MissionCompletedFunction();
            }
        }


    }


}
