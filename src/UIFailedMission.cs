/*
 * Empty component class; it defines no state or behaviour.
 */
using UnityEngine;

public class UIFailedMission : MonoBehaviour
{
}
