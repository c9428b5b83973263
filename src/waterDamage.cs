using UnityEngine;

public class waterDamage : MonoBehaviour
{


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Leaving a water trigger ends the game, and only for the object tagged Player.
    /// </summary>
    void OnTriggerExit(Collider other)
    {

        if (other.CompareTag("water") && this.gameObject.CompareTag("Player"))
        {
            // Requires CustomGameManager.Instance to exist in the scene.
            CustomGameManager.Instance.GameOverFunction();
        }
    }
}
