/*
 * Declares an empty component that only brings in EasyTouch aliases and its namespace; with no
 * fields or methods, adding it to an object changes nothing.
 */
using UnityEngine;
using EasyTouch = HedgehogTeam.EasyTouch.EasyTouch;
using TwoDTouchPad = HedgehogTeam.EasyTouch.TwoDTouchPad;
using BoundsTouchPad = HedgehogTeam.EasyTouch.BoundsTouchPad;
using EasyJoystick = HedgehogTeam.EasyTouch.EasyJoystick;
using SimpleButton = HedgehogTeam.EasyTouch.SimpleButton;
using ConeTouchPad = HedgehogTeam.EasyTouch.ConeTouchPad;
using TouchState = HedgehogTeam.EasyTouch.EasyTouch.TouchState;
using GestureType = HedgehogTeam.EasyTouch.EasyTouch.GestureType;
using SwipeDirection = HedgehogTeam.EasyTouch.EasyTouch.SwipeDirection;
using HedgehogTeam.EasyTouch;

public class CameraMoving : MonoBehaviour
{
}
