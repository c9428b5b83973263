// Stand-in for the traffic system package: only what the game's scripts use.
using UnityEngine;

public class AIVehicle : MonoBehaviour
{
    public VehicleStatus vehicleStatus;
}

public class VehicleCamera : MonoBehaviour { }
