/*
 * Declares two enums: three joystick modes and the axes a joystick may use.
 */
using UnityEngine.UI;
using UnityEngine.Serialization;

public enum JoystickType
{
    Fixed,
    Floating,
    Dynamic
}

public enum AxisOptions
{
    Both,
    Horizontal,
    Vertical
}
