namespace AltaLia
{
    // ControlMode Like as Buttons or joystick etc
    public enum ControlMode
    {
        buttons = 1,
        joystick,
        tilt
    }

    // ControlMovementDirection Like as Horizontal or Vertical And Both
    [System.Flags]
    public enum ControlMovementDirection
    {
        Horizontal = 1,
        Vertical = 2,
        Both = 3
    }
}
