using UnityEngine;

/// <summary>
/// Scrolls the main texture vertically with elapsed time to loop a background.
/// </summary>
public class repeatBackground : MonoBehaviour
{


    public Renderer rend;
    public float scrollSpeed = 0.5f;
    // Start is called before the first frame update
    void Start()
    {
        rend = GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {
        var offset = Time.time * scrollSpeed;
        // Accessing material creates a per-renderer copy of the material.
        rend.material.SetTextureOffset("_MainTex", new Vector2(0, offset));

    }
}
