/*
 * Empty component: no fields or methods, so attaching it adds nothing.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
}
