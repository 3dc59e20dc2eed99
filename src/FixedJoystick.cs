/*
 * Uses the base Joystick behaviour as it is, adding no members.
 */
using UnityEngine;

public class FixedJoystick : Joystick
{
}
