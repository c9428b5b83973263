/*
 * Makes a NavMeshAgent chase the Player-tagged object, resetting its destination to that object's
 * position every frame.
 */
using UnityEngine;

public class TestAi : MonoBehaviour
{
    UnityEngine.AI.NavMeshAgent agent;

    [SerializeField]
    private GameObject player;

    /// <summary>
    /// If no Player-tagged object exists on enable, the Inspector reference is kept.
    /// </summary>
    void OnEnable()
    {
        if (GameObject.FindWithTag("Player"))
        {
            player = GameObject.FindWithTag("Player");
        }
    }


    void Start()
    {
        agent = this.GetComponent<UnityEngine.AI.NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        agent.destination = player.transform.position;

    }
}
