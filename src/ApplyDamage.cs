/*
 * Damages and marks the player on trigger entry: anything tagged Player loses damageAmount through
 * its third-person controller, and a copy of bloodeffect spawns at its position, unrotated.
 */
using UnityEngine;

public class ApplyDamage : MonoBehaviour
{
    public GameObject bloodeffect;
	public float damageAmount = 10f;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    void OnTriggerEnter (Collider col)
    {
        if(col.gameObject.tag == "Player")
        {
            print("Player Detected");
            col.gameObject.GetComponent<Invector.CharacterController.vThirdPersonController>().TakeDamage(damageAmount);
            GameObject blood = Instantiate(bloodeffect,col.gameObject.transform.position,Quaternion.identity);
        }
    }
}
