/*
 * An empty MonoBehaviour with no fields, methods or messages.
 */
using UnityEngine;

public class UICompletedMission : MonoBehaviour
{
}
