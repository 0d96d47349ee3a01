/*
 * Holds references set in the inspector: two arrays of line objects, a waypoint object and that
 * waypoint's parts. Start and Update are empty, so any use of these fields comes from other
 * classes.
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

public class ContentEditor : MonoBehaviour
{
    public GameObject[] LineCons;
    public GameObject[] LineCons2;

    public GameObject Waypoint;
    public GameObject[] WaypointParts;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
