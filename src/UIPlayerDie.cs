/*
 * Contains no members, so the component does nothing once attached.
 */
using UnityEngine;

public class UIPlayerDie : MonoBehaviour
{
}
