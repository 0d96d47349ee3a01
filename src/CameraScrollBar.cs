/*
 * Compares an NGUI draggable camera's content bounds with mCam's visible area, and each drag
 * refreshes those bounds.
 */
using UnityEngine;

public class CameraScrollBar : MonoBehaviour
{
    // 카메라 스크롤바
    public Camera mCam;

    Bounds mBounds;

    // Use this for initialization
    void Start()
    {
    }


    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Turns mCam's viewport rect into screen pixels and then world points. It asks
    /// NGUIMath.ConstrainRect for the offset that keeps the bounds' x-y rectangle inside that area,
    /// using mBounds as OnDrag last set it.
    /// </summary>
    Vector3 CalculateConstrainOffset()
    {
        Vector3 min = new Vector3(mCam.rect.xMin * Screen.width, mCam.rect.yMin * Screen.height, 0f);
        Vector3 max = new Vector3(mCam.rect.xMax * Screen.width, mCam.rect.yMax * Screen.height, 0f);

        min = mCam.ScreenToWorldPoint(min);
        max = mCam.ScreenToWorldPoint(max);

        Vector2 minRect = new Vector2(mBounds.min.x, mBounds.min.y);
        Vector2 maxRect = new Vector2(mBounds.max.x, mBounds.max.y);

        return NGUIMath.ConstrainRect(minRect, maxRect, min, max);
    }

    void OnDrag()
    {
        // Camera.allCameras[4] depends on the order and number of enabled cameras, so at least
        // five must be active.
        mBounds = NGUIMath.CalculateAbsoluteWidgetBounds(Camera.allCameras[4].GetComponent<UIDraggableCamera>().rootForBounds);
        Debug.Log(mBounds.size.y + " : " + Camera.allCameras[4].transform.position.y);
    }
}
