/*
 * Spins this object about its Y axis. A one-finger horizontal drag turns it, and otherwise it
 * drifts slowly at a tenth of speed per second.
 */
using UnityEngine;

public class CharacterRotation : MonoBehaviour
{
	public Transform target;

	public float speed = 2f;

	private void Start()
	{
	}

	private void Update()
	{
		if (0 < Input.touchCount && Input.GetTouch(0).phase == TouchPhase.Moved)
		{
			Vector2 deltaPosition = Input.GetTouch(0).deltaPosition;
			base.transform.Rotate(new Vector3(0f, -1f * deltaPosition.x * speed * 0.8f * Time.deltaTime, 0f));
		}
		else
		{
			base.transform.Rotate(new Vector3(0f, -1f * speed * 0.1f * Time.deltaTime, 0f));
		}
	}
}
