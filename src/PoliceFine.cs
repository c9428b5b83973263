/*
 * Activates the first level threat marks, hiding the rest; 0 hides all.
 */
using UnityEngine;

public class PoliceFine : MonoBehaviour
{
	public GameObject[] ThreatMark;

	public void setThreatLevel(int level)
	{
		for (int i = 0; i < ThreatMark.Length; i++)
		{
			ThreatMark[i].SetActive(i < level);
		}
	}
}
