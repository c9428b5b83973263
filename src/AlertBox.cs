/*
 * Fills the alert's title, description and button texts, then shows its object.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlertBox : MonoBehaviour
{
	public Text Title, Description, ButtonText;

	public void Setup(string title, string desc, string btnMsg, string act)
	{
		Title.text = title;
		Description.text = desc;
		ButtonText.text = btnMsg;
		gameObject.SetActive(true);
	}
}
