/*
 * Draws freehand lines on screen with a Vectrosity VectorLine backed by a fixed buffer of
 * maxPoints points, with undo, redo, reset and colour choice. Update sends presses to GoDrawLine
 * once a colour method has cleared DoNotRun, and checks releases in DrawEndCheck every frame. Both
 * ignore the pointer when a ray from allCameras[1] or [2] hits a layer-8 object. Each release
 * records the stroke's last point index in DrewLineSection, so stroke k spans segments
 * DrewLineSection[k-1] up to DrewLineSection[k]-1. Undo and redo never remove points; they colour
 * a stroke's segments clear, saving the old colours in DrewLineColor, and restore them.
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

using Vectrosity;

public class DrawLine : MonoBehaviour
{

    public int maxPoints = 1000; //라인 길이 제한 저장 개수
    public Material lineMaterial;
    public float lineWidth = 4.0f;
    /// <summary>
    /// Minimum pointer travel in pixels before a new point is added, compared squared via
    /// sqrMinPixelMove.
    /// </summary>
    public int minPixelMove = 5;

    Vector2[] linePoints;
    /// <summary>
    /// Static, so one drawn line is shared across instances; ResetLine destroys and rebuilds it.
    /// </summary>
    public static VectorLine line;
    /// <summary>
    /// Index of the last point written; 0 means no point has been added.
    /// </summary>
    public int lineIndex;
    Vector2 previousPosition;
    int sqrMinPixelMove;
    /// <summary>
    /// canDraw turns false once the buffer is full, and StopDraw is true from a release until the
    /// next added point.
    /// </summary>
    bool canDraw, StopDraw;
    int oldWidth;

    Color[] lineColors;
    /// <summary>
    /// Number of strokes currently shown.
    /// </summary>
    public int DrewLineIndex;
    public int HistoryIndex; //10개 중 되돌린 위치
    int[] DrewLineSection; //잘린 라인 섹션 번호
    /// <summary>
    /// Segment colours saved by undo so redo can put them back.
    /// </summary>
    Color[] DrewLineColor;

    public GameObject ColorInfo;
    public GameObject PenBtn;
    public bool DoNotRun = true; //옵션을 설정하기 이전까지는 드로우라인을 사용안함.

    RaycastHit hit;
    // Use this for initialization
    void Start()
    {
        DefaultDrawSetting();
    }

    private void DefaultDrawSetting()
    {
        // A continuous line has one segment fewer than points, so maxPoints 1000 gives 999
        // segments and both colour arrays get 999 entries.
        linePoints = new Vector2[maxPoints];
        lineColors = new Color[linePoints.Length - 1];
        DrewLineColor = new Color[linePoints.Length - 1];
        for (int i = 0; i < lineColors.Length; i++)
            DrewLineColor[i] = Color.clear;
        line = new VectorLine("DrawnLine", linePoints, lineColors, lineMaterial, lineWidth, LineType.Continuous, Joins.Weld);
        // Squared once so distances are compared squared: with 5, a move of (3, 4) gives 25, which
        // is not above 25 and adds no point.
        sqrMinPixelMove = minPixelMove * minPixelMove;
        oldWidth = Screen.width;
        canDraw = true;

        DrewLineSection = new int[maxPoints]; //선위치로 나눌 배열
        DrewLineSection[0] = 0; //초기값 0

        // lineIndex is 0 here on a fresh start and after ResetLine, so nothing is drawn until
        // points are added.
        line.maxDrawIndex = lineIndex;
    }

    void GoDrawLine()
    {
        Vector2 mousePos = Input.mousePosition;
        Ray ray = Camera.allCameras[1].ScreenPointToRay(mousePos); //IsometricCamera
        // A layer-8 hit from either camera skips the frame, so presses over those objects draw
        // nothing.
        if (Physics.Raycast(ray, out hit, Mathf.Infinity))
        {
            if (hit.transform.gameObject.layer == 8)
            {
                return;
            }
        }

        Ray ray2 = Camera.allCameras[2].ScreenPointToRay(mousePos); //EffectCamera
        if (Physics.Raycast(ray2, out hit, Mathf.Infinity))
        {
            if (hit.transform.gameObject.layer == 8)
            {
                return;
            }
        }

        if (Input.GetMouseButton(0))
        {
            if ((mousePos - previousPosition).sqrMagnitude > sqrMinPixelMove && canDraw)
            {
                previousPosition = mousePos;

                // After a release, the earlier stroke's last point moves to the press position and
                // the new point is put there too, so the joining segment has zero length and no
                // line links the strokes.
                if (StopDraw)
                {
                    linePoints[lineIndex] = mousePos;
                }
                StopDraw = false;
                // Pre-increment: on a fresh line point 0 is never set and segment 0 is never
                // coloured, so it stays transparent.
                linePoints[++lineIndex] = mousePos;
                line.minDrawIndex = lineIndex - 1;
                line.maxDrawIndex = lineIndex;

                // With maxPoints 1000, writing index 999 fills the buffer and stops further
                // points, keeping ++lineIndex inside the array.
                if (lineIndex >= maxPoints - 1)
                {
                    canDraw = false;
                }

                // Drawing is skipped while lineIndex is 1, when only the transparent segment 0
                // exists.
                if (lineIndex > 1)
                {
                    line.Draw();
                }
            }
        }
    }

    void DrawEndCheck()
    {
        Vector2 mousePos = Input.mousePosition;

        Ray ray = Camera.allCameras[1].ScreenPointToRay(mousePos); //IsometricCamera
        if (Physics.Raycast(ray, out hit, Mathf.Infinity))
        {
            if (hit.transform.gameObject.layer == 8)
            {
                return;
            }
        }

        Ray ray2 = Camera.allCameras[2].ScreenPointToRay(mousePos); //EffectCamera
        if (Physics.Raycast(ray2, out hit, Mathf.Infinity))
        {
            if (hit.transform.gameObject.layer == 8)
            {
                return;
            }
        }

        // Only a release that ends newly drawn points is handled; the first release on a fresh
        // line writes entry 0 but does not open a new stroke.
        if (Input.GetMouseButtonUp(0) && !StopDraw)
        {
            if (lineIndex > 0)
            {
                DrewLineIndex++;
            }
            // For example, a first stroke ending at point 10 gives DrewLineSection[1] = 10, and a
            // second ending at 20 gives DrewLineSection[2] = 20, so undoing it clears segments 10
            // to 19.
            DrewLineSection[DrewLineIndex] = line.maxDrawIndex; //선 그려진 인덱스 번호에 그린 선위치 저장
            StopDraw = true;

            // A stroke that ends with the buffer full clears the whole drawing and resets the
            // counters.
            if (line.maxDrawIndex == maxPoints - 1)
            {
                ResetLine();
            }

            // A new stroke cuts the redo history back to the current count.
            HistoryIndex = DrewLineIndex;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // DoNotRun only blocks adding points; releases are checked every frame.
        if (!DoNotRun)
        {
            GoDrawLine();
        }
        DrawEndCheck();

        // When the screen width changes, VectorLine.SetCamera is called again.
        if (oldWidth != Screen.width)
        {
            oldWidth = Screen.width;
            VectorLine.SetCamera();
        }
    }

    void OnDisable()
    {
        // Disabling the component clears the whole drawing.
        ResetLine();

        // background 버튼 출력
        PenBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "button_pen"; 
    }

    void OnEnable()
    {
        
    }

    public void ResetLine()
    {
        // The line is rebuilt, which sets all segment colours back to lineColors, and the stroke
        // counters are reset to empty; segments from 1 on then take the chosen colour again.
        VectorLine.Destroy(ref line);
        lineIndex = 0;
        DefaultDrawSetting();
        Color chosen = ColorInfo.GetComponent<UISprite>().color;
        for (int i = 1; i < lineColors.Length; i++)
            line.SetColor(chosen, i);
        DrewLineIndex = lineIndex;
        HistoryIndex = DrewLineIndex;
    }

    public void UndoDrawLine()
    {
        if (DrewLineIndex > 0)
        {
            // Hides the last shown stroke, from the previous stroke's end index up to its own end,
            // and lowers the count while HistoryIndex stays for redo.
            for (int i = DrewLineSection[DrewLineIndex - 1]; i < DrewLineSection[DrewLineIndex]; i++)
            {
                DrewLineColor[i] = line.GetColor(i);
                line.SetColor(Color.clear, i);
            }

            if (DrewLineIndex > 0)
                DrewLineIndex--;
        }
    }

    public void RedoDrawLine()
    {
        // Restores the next stroke's saved colours, then raises the count while it is below
        // HistoryIndex.
        for (int i = DrewLineSection[DrewLineIndex]; i < DrewLineSection[DrewLineIndex + 1]; i++)
        {
            line.SetColor(DrewLineColor[i], i);
        }

        if (DrewLineIndex < HistoryIndex)
            DrewLineIndex++;
    }

    public void LineColorSetRed()
    {
        // Choosing any colour enables drawing. Segments from maxDrawIndex on take the colour, so
        // strokes already drawn keep theirs; after drawing to point 40, red colours segments 40 to
        // 998.
        DoNotRun = false;

        // On a fresh line the start is forced to 1 so segment 0 stays transparent.
        if (lineIndex == 0)
            line.maxDrawIndex = 1;
        for (int i = line.maxDrawIndex; i < lineColors.Length; i++)
        {
            line.SetColor(Color.red, i);
        }

        // Kept on ColorInfo so ResetLine can reapply it after a rebuild.
        ColorInfo.GetComponent<UISprite>().color = Color.red;
    }

    /// <summary>
    /// Same steps as LineColorSetRed with green.
    /// </summary>
    public void LineColorSetGreen()
    {
        DoNotRun = false;

        if (lineIndex == 0)
            line.maxDrawIndex = 1;
        for (int i = line.maxDrawIndex; i < lineColors.Length; i++)
        {
            line.SetColor(Color.green, i);
        }

        ColorInfo.GetComponent<UISprite>().color = Color.green;
    }

    public void LineColorSetBlue()
    {
        DoNotRun = false;

        if (lineIndex == 0)
            line.maxDrawIndex = 1;
        for (int i = line.maxDrawIndex; i < lineColors.Length; i++)
        {
            line.SetColor(Color.blue, i);
        }

        ColorInfo.GetComponent<UISprite>().color = Color.blue;
    }

    public void LineColorSetYellow()
    {
        DoNotRun = false;

        if (lineIndex == 0)
            line.maxDrawIndex = 1;
        for (int i = line.maxDrawIndex; i < lineColors.Length; i++)
        {
            line.SetColor(Color.yellow, i);
        }

        ColorInfo.GetComponent<UISprite>().color = Color.yellow;
    }

    public void LineColorSetViolet()
    {
        DoNotRun = false;

        if (lineIndex == 0)
            line.maxDrawIndex = 1;
        for (int i = line.maxDrawIndex; i < lineColors.Length; i++)
        {
            // Full red and blue with no green.
            line.SetColor(new Color(1, 0, 1), i);
        }

        ColorInfo.GetComponent<UISprite>().color = new Color(1,0,1);
    }

    public void LineColorSetBlack()
    {
        DoNotRun = false;

        if (lineIndex == 0)
            line.maxDrawIndex = 1;
        for (int i = line.maxDrawIndex; i < lineColors.Length; i++)
        {
            line.SetColor(Color.black, i);
        }

        ColorInfo.GetComponent<UISprite>().color = Color.black;
    }

    public void LineColorSetWhite()
    {
        DoNotRun = false;

        if (lineIndex == 0)
            line.maxDrawIndex = 1;
        for (int i = line.maxDrawIndex; i < lineColors.Length; i++)
        {
            line.SetColor(Color.white, i);
        }

        ColorInfo.GetComponent<UISprite>().color = Color.white;
    }

}
