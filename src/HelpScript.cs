/*
 * Shows or hides every object in HelpBtns together and opens a fixed web page. The methods act
 * only on HelpBtns, one entry at a time, so an empty array makes both show and hide do nothing.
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

public class HelpScript : MonoBehaviour
{
    public GameObject HelpWindow, MultiWindow, MultiWindowPanel, ContentWindow, ContentWindowPanel;
    public GameObject[] HelpBtns;
    public void HelpWindowActive()
    {
        for (int i = 0; i < HelpBtns.Length; i++)
        {
            HelpBtns[i].SetActive(true);
        }
    }

    public void HelpWindowOff()
    {
        for (int i = 0; i < HelpBtns.Length; i++)
        {
            HelpBtns[i].SetActive(false);
        }
    }

    /// <summary>
    /// Opens a fixed web address with the platform's default handler through Application.OpenURL.
    /// </summary>
    public void HomePageLink()
    {
        Application.OpenURL("http://www.renroro.example");
    }
}
