/*
 * Rotates a minimap arrow image by setting the world rotation of its RectTransform, which is
 * fetched lazily and cached.
 */
using UnityEngine;

[AddComponentMenu("MiniMap/Map arrow")]

public class MapArrow : MonoBehaviour {
    //cache component
    private RectTransform _arrowRect;
    public RectTransform ArrowRect
    {
        get
        {
            if (_arrowRect == null)
            {
                _arrowRect = GetComponent<RectTransform>();

                // When the RectTransform is missing, an error is logged and null is returned, so
                // rotate would then throw.
                if (_arrowRect == null)
                {
                    Debug.LogError("RectTransform not found. MapArrow script must by attached to an Image.") ;
                }
            }

            return _arrowRect;
        }
    }

    //rotate this arrow, by this quaternion value
    public void rotate(Quaternion quat)
    {
        ArrowRect.rotation = quat;
        
    }


   
}
