/*
 * Handles popup buttons. One swaps the quit popup for the full popup, one opens a fixed store page
 * through Application.OpenURL, and one hides this object's parent.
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

public class FullLink : MonoBehaviour
{

    public GameObject FullPopup, QuitPopup;

    public void PopupFullLink()
    {
        FullPopup.SetActive(true);
        QuitPopup.SetActive(false);
    }

    public void GoStore()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.renroro.themeridianinside");
    }

    public void QuitPopipOff()
    {
        // Hides the parent rather than this object, so the button must sit directly under the
        // popup root it closes.
        transform.parent.gameObject.SetActive(false);
    }
}
