using UnityEngine;

/// <summary>
/// Logs the name of each collider this object hits.
/// </summary>
public class testingScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnCollisionEnter(Collision other)
    {

        print(other.collider.name);
    }
}
