// Stand-in for the UGUI MiniMap package: only the item type the game's scripts use.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour { }
