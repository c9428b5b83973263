/*
 * Declares no members; as a component it carries no behaviour.
 */
using UnityEngine;

public class UICallMission : MonoBehaviour
{
}
