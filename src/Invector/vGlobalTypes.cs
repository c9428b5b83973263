/*
 * Declares camera modes, attack and melee kinds, hitbox and hit bar masks, humanoid bone names,
 * input devices, and plain structs that group box and clip plane corner positions.
 */
using UnityEngine;

public enum TPCameraMode
{
    FreeDirectional,
    FixedAngle,
    FixedPoint
}

public enum vAttackType
{
    Unarmed,
    MeleeWeapon
}

/// <summary>
/// Values are powers of two, so one hitbox can be Damage | Recoil, which is 3.
/// </summary>
[System.Flags]
public enum vHitBoxType
{
    Damage = 1,
    Recoil = 2
}

public enum vHumanBones
{
    RightHand,
    RightLowerArm,
    RightUpperArm,
    RightShoulder,
    LeftHand,
    LeftLowerArm,
    LetfUpperArm,
    LeftShoulder,
    RightFoot,
    RightLowerLeg,
    RightUpperLeg,
    LeftFoot,
    LeftLowerLeg,
    LeftUpperLeg,
    Chest,
    Head
}

public enum vMeleeType
{
    OnlyDefense,
    OnlyAttack,
    AttackAndDefense
}

namespace Invector
{
    /// <summary>
    /// Holds three positions named top, center and bottom.
    /// </summary>
    public struct BoxPoint
    {
        public Vector3 top;
        public Vector3 center;
        public Vector3 bottom;
    }

    public struct ClipPlanePoints
    {
        public Vector3 UpperLeft;
        public Vector3 UpperRight;
        public Vector3 LowerLeft;
        public Vector3 LowerRight;
    }

    /// <summary>
    /// None is 0 so an empty mask names no point; Top | Bottom is 5.
    /// </summary>
    [System.Flags]
    public enum HitBarPoints
    {
        None = 0,
        Top = 1,
        Center = 2,
        Bottom = 4
    }
}

namespace Invector.CharacterController
{
    [HideInInspector]
    public enum InputDevice
    {
        MouseKeyboard,
        Joystick,
        Mobile
    }
}
