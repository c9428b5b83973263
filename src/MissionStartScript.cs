/*
 * Reacts when a Vehicle-tagged collider enters this trigger, choosing the action from
 * CustomGameManager.currentMissionNumber. Missions 0 and 2 attach this object to the Parent-tagged
 * object and enable that mission's end object. Mission 3 walks the Girls toward this point before
 * doing the same, and the other listed missions only log. Update moves Girls once SitGirls is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class MissionStartScript : MonoBehaviour {

    public GameObject Girls;

    bool SitGirls;

    // Use this for initialization
    void Start () {
        SitGirls = false;

    }

    // Update is called once per frame
    void Update () {

        if(SitGirls)
        {
            // MoveTowards steps 0.1 units per frame, so the speed depends on frame rate: about 6
            // units a second at 60 frames per second.
            Girls.transform.position = Vector3.MoveTowards(Girls.transform.position, this.transform.position, 0.1f);
        }
       

    }



    IEnumerator OnTriggerEnter(Collider other)
	{

        if (other.gameObject.CompareTag("Vehicle"))
        {
			switch (CustomGameManager.currentMissionNumber)
			{
				case 0:
				
					CustomGameManager.Instance.ShowHidePanel.SetActive(true);
					// Snaps to and parents under the Parent-tagged object, then disables the
					// sphere trigger and bl_MiniMapItem so this trigger cannot fire again.
					this.transform.position = GameObject.FindGameObjectWithTag("Parent").transform.position;
					this.transform.parent = GameObject.FindGameObjectWithTag("Parent").transform;
					this.GetComponent<SphereCollider>().enabled=false;
					this.GetComponent<bl_MiniMapItem>().enabled=false;
					// A zero-second wait still defers the rest to a later frame.
					yield return new WaitForSeconds(0f);
					CustomGameManager.Instance.MissionEndObject[CustomGameManager.currentMissionNumber].SetActive(true);
					break;

				case 1:
					print("Do Noting");
					break;

				case 2:
					this.transform.position = GameObject.FindGameObjectWithTag("Parent").transform.position;
					this.transform.parent = GameObject.FindGameObjectWithTag("Parent").transform;
					this.GetComponent<SphereCollider>().enabled=false;
					this.GetComponent<bl_MiniMapItem>().enabled=false;
					yield return new WaitForSeconds(0f);
					print("THIS MISSION IS EXECUTING");
					CustomGameManager.Instance.MissionEndObject[CustomGameManager.currentMissionNumber].SetActive(true);
					break;

				case 3:

					// Expects Girls to have at least three children, each with an Animator that
					// has a Walk state.
					Girls.transform.GetChild(0).GetComponent<Animator>().Play("Walk");
					Girls.transform.GetChild(1).GetComponent<Animator>().Play("Walk");
					Girls.transform.GetChild(2).GetComponent<Animator>().Play("Walk");
					SitGirls = true;
					CustomGameManager.Instance.MissionEndObject[CustomGameManager.currentMissionNumber].SetActive(true);
					yield return new WaitForSeconds(2f);
					CustomGameManager.Instance.ShowHidePanel.SetActive(true);
					this.transform.position = GameObject.FindGameObjectWithTag("Parent").transform.position;
					this.transform.parent = GameObject.FindGameObjectWithTag("Parent").transform;
					// Deactivating this object stops its Update, so the Girls move only during the
					// two-second wait above. The lines after it still run because no further yield
					// follows.
					this.gameObject.SetActive(false);
					this.GetComponent<SphereCollider>().enabled=false;
					this.GetComponent<bl_MiniMapItem>().enabled=false;
					print("Mission 3 is Executing");
					break;
				case 4:
					print("Do Noting");
					break;
				case 5:
					print("Do Noting");
					break;
				case 6:
					print("Do Noting");
					break;
				case 7:
					print("Do Noting");
					break;
			}
        }

       
    }




}
