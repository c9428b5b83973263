/*
 * Spawns the PoliceCarWelsalin prefab from Resources, measuring distance from the object this
 * component is on to each abc point.
 */
using UnityEngine;
using UnityEngine.UI;

public class InstantiateTest : MonoBehaviour
{


    [SerializeField]
    private Button policeBtn;


    GameObject player;

    [SerializeField]
    private Transform[] abc;

    Vector3 position = new Vector3(12f, -7f, -102f);
    void OnEnable()
    {
        player = this.gameObject;
    }


    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Uses the last abc point in array order that lies more than 50 and less than 100 units away;
    /// if none does, the position field is used. Distances of 40, 70 and 90 pick the third point.
    /// </summary>
    public void policeCall()
    {
        Vector3 position = this.position;


        foreach (var item in abc)
        {



            float distance = Vector3.Distance(player.transform.position, item.transform.position);
            print("Distance : " + distance);

            if (distance > 50 && distance < 100)
            {
                position = new Vector3(item.transform.position.x, item.transform.position.y, item.transform.position.z);
            }






        }




        Instantiate(Resources.Load("PoliceCarWelsalin"), position, Quaternion.identity);
    }
}
