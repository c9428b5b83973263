using UnityEngine;

[AddComponentMenu("MiniMap/Marker Group")]

//This class is used to group the markers
[RequireComponent(typeof(RectTransform))]
public class MarkerGroup : MonoBehaviour
{

    //cache component
    private RectTransform _rectTransform;
    public RectTransform MarkerGroupRect
    {
        get
        {
            // Cached on first use. RequireComponent ensures a RectTransform exists on this object.
            if (_rectTransform == null) _rectTransform = GetComponent<RectTransform>(); return _rectTransform;
        }
    }

}
