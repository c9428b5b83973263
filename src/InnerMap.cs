/*
 * Gives the radius of a circular map area from the RectTransform of its Image, caching that
 * transform on first access.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("MiniMap/Inner map")]

//This class outlines the inner radar
[RequireComponent(typeof(Image))]
public class InnerMap : MonoBehaviour {

    //cache components
    private RectTransform _innerMapRect;

    public RectTransform InnerMapRect
    {
        get
        {
            if (_innerMapRect == null) _innerMapRect = GetComponent<RectTransform>(); return _innerMapRect;
        }
    }

    // Get radius of this mini map
	public float getMapRadius()
    {
        Vector3[] m_worldCorners = new Vector3[4];
        InnerMapRect.GetLocalCorners(m_worldCorners);
        float mapRadius;
        // Local corner 0 is the bottom-left corner, and the smaller of its absolute x and y is
        // used. With a centered pivot on a 200 by 100 rect, that corner is (-100,-50), which gives
        // 50.
        if (Mathf.Abs(m_worldCorners[0].x) < Mathf.Abs(m_worldCorners[0].y))
        {
            mapRadius = Mathf.Abs(m_worldCorners[0].x);
        }else
        {
            mapRadius = Mathf.Abs(m_worldCorners[0].y);
        }

        return mapRadius;
    }

}
