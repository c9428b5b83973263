using UnityEngine;

/// <summary>
/// Holds no behaviour; the methods are empty.
/// </summary>
public class testVehicle : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
