/*
 * Turns a pointer on the horizontal plane toward a target plus offset, easing toward it each frame
 * once setTarget enables it.
 */
using UnityEngine;

public class TargetLocator : MonoBehaviour
{
	public Transform Pointer;

	public Transform target;

	public bool canShowTarget;

	public Vector3 Offset;

	public float speedOfChange = 2f;

	private void Start()
	{
	}

	private void Update()
	{
		if (canShowTarget && (bool)target)
		{
			Vector3 vector = target.position - Pointer.position + Offset;
			// Zeroing y keeps the pointer level.
			vector.y = 0f;
			Quaternion to = Quaternion.LookRotation(vector);
			Pointer.rotation = Quaternion.Slerp(Pointer.rotation, to, Time.deltaTime * speedOfChange);
		}
	}

	public void setTarget(Transform t, bool show)
	{
		target = t;
		canShowTarget = show;
		Pointer.gameObject.SetActive(canShowTarget);
	}
}
