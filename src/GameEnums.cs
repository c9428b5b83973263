/// <summary>
/// Declares global enums for rig kind, control input, gizmo shape, item and popup effects, car and
/// bike entry states, key presses, traffic and lane moves; none carries behaviour.
/// </summary>
public enum AnimationType
{
    Humanoid,
    Generic
}

/// <summary>
/// Global types with the same names as those in AltaLia; code outside that namespace gets these.
/// </summary>
public enum ControlMode
{
    simple = 1,
    touch = 2
}

/// <summary>
/// Both is 3, the bitwise OR of Horizontal and Vertical, though this copy has no Flags attribute.
/// </summary>
public enum ControlMovementDirection
{
    Horizontal = 1,
    Vertical = 2,
    Both = 3
}

public enum GizmoShape
{
    Cube,
    Sphere
}

public enum ItemEffect
{
    Pulsing,
    Fade,
    None
}

public enum PlayerBikeStatus
{
    Idle,
    GettingOn,
    Sit,
    GettingOff
}

public enum PlayerCarStatus
{
    Idle,
    OpenDoor,
    inCar,
    RollDoor,
    Sit,
    OutCar,
    CloseDoor
}

public enum PopupInEffects
{
    Left,
    Right,
    Top,
    Bottom
}

public enum PressedKeyCode
{
    SpeedUpPressed,
    SpeedDownPressed,
    ForwardPressed,
    BackPressed,
    LeftPressed,
    RightPressed,
    TurnLeftPressed,
    TurnRightPressed
}

/// <summary>
/// Values start at 1, so a default-initialised field holds 0, which names no member.
/// </summary>
public enum TrafficMode
{
    Go = 1,
    Wait = 2,
    Stop = 3
}

public enum UIPopupType
{
    OneButtonPopup,
    TwoButtonPopup,
    ThreeButtonPopup,
    LoadingPopup
}

public enum VehicleStatus
{
    EmptyOff,
    EmptyOn,
    AI,
    Player,
    PoliceCar
}

/// <summary>
/// As with TrafficMode, a default value of 0 names no member here.
/// </summary>
public enum WayMove
{
    Center = 1,
    Right = 2,
    Left = 3
}
