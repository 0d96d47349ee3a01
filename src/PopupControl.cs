/*
 * Holds popup position settings and switches a popup between two sizes. Awake copies
 * ExpertEngPostionY into FullPostionY and the static _fullPosY, so the static holds the value from
 * whichever instance woke last.
 */
using UnityEngine;

public class PopupControl : MonoBehaviour
{
    public float SmallPositonY;
    public float FullPostionY;
    public static float BrDefaultValue = -1023.969f;
    public static float _fullPosY;
    public float NormalKorPostionY;
    public float NormalEngPostionY;
    public float ExpertKorPostionY;
    public float ExpertEngPostionY;
    public bool FullSize;

    private GameObject TextPanel;
    private GameObject OriginPanel;


    public static bool DoNotScroll;

    public GameObject BtnImg;
    public Transform ToPosition;

    float CurrentLine;
    float linelength = 7f;



    void Awake()
    {
        FullPostionY = ExpertEngPostionY;
        _fullPosY = FullPostionY;
    }



    /// <summary>
    /// Each call flips FullSize, swaps BtnImg's sprite and moves ToPosition. Going full moves it to
    /// local y -912; going back moves it to y -400.
    /// </summary>
    public void PopupSizeSet()
    {
        if (!FullSize)
        {
            BtnImg.GetComponent<UISprite>().spriteName = "Size_small";
            ToPosition.localPosition = new Vector3(0, -912, 0);
            FullSize = true;
        }
        else if (FullSize)
        {
            BtnImg.GetComponent<UISprite>().spriteName = "Size_full";
            ToPosition.localPosition = new Vector3(0, -400, 0);
            FullSize = false;
        }
    }
}
