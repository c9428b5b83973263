using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lets a UI button set the steering slider back to centre.
/// </summary>
public class steerReset : MonoBehaviour
{
    [SerializeField]
    Slider Slider;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void resetSteer()
    {
        // Setting value raises the slider's onValueChanged event.
        Slider.value = 0;
    }
}
