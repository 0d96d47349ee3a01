/*
 * Lets NGUI sliders edit the colour of the materials on a right and a left object at the same
 * time. An instance that owns the objects calls SetColorSlider. That call copies its label text to
 * the name label and stores its objects and material-index lists in static fields shared by every
 * instance. It then moves the four sliders and their number labels to the right object's first
 * listed material colour. Each slider control reads its own slider's 0–1 value and writes that one
 * channel into every listed material of both current objects. Until a selection is made, the
 * static right object is null and the slider controls return at once.
 */
using UnityEngine;

public class AlphaControl : MonoBehaviour
{
    /// <summary>
    /// Right and left objects whose Renderer materials this instance edits; only the right one is
    /// read to place the sliders.
    /// </summary>
    public GameObject R_Objs, L_Objs;

    /// <summary>
    /// The pair under edit, shared by all instances so the slider components act on whatever the
    /// last selection set.
    /// </summary>
    public static GameObject R_CurObjs, L_CurObjs;

    /// <summary>
    /// Indexes into each object's Renderer.materials. The slider loops run over the right list's
    /// length and use the same position in the left list, so the left list needs at least as many
    /// entries.
    /// </summary>
    public int[] R_MaterialNo;
    public int[] L_MaterialNo;
    private static int[] R_CurMaterialsNo;
    private static int[] L_CurMaterialsNo;

    /// <summary>
    /// Sliders whose child "Label" widgets show the channel as 0–255; a missing RedColorSlider
    /// makes both setup methods do nothing.
    /// </summary>
    public GameObject RedColorSlider, GreenColorSlider, BlueColorSlider, AlphaColorSlider;

    public GameObject NameLabelObject;

    // Use this for initialization
    void Start()
    {
        // Looked up by tag once, so an object tagged NameLabel with a UILabel must exist at scene
        // start for both setup methods to work.
        NameLabelObject = GameObject.FindGameObjectWithTag("NameLabel");
    }

    public void SetColorSlider()
    {
        // Without a right object or a red slider the call leaves the current selection and the
        // sliders as they are.
        if(R_Objs==null||!RedColorSlider)
            return;

        NameLabelObject.GetComponent<UILabel>().text = transform.Find("Label").gameObject.GetComponent<UILabel>().text;

        // The four fields are swapped as a group so the slider controls use objects and index
        // lists from the same instance.
        R_CurObjs = R_Objs;
        L_CurObjs = L_Objs;
        R_CurMaterialsNo = R_MaterialNo;
        L_CurMaterialsNo = L_MaterialNo;

        // Only the right object's first listed material places the sliders, and its labels show
        // the value times 255, truncated, so 0.5 shows 127.
        RedColorSlider.GetComponent<UISlider>().value = R_CurObjs.GetComponent<Renderer>().materials[R_MaterialNo[0]].color.r;
        RedColorSlider.transform.Find("Label").gameObject.GetComponent<UILabel>().text = ((int)(R_CurObjs.GetComponent<Renderer>().materials[R_MaterialNo[0]].color.r * 255)).ToString();

        GreenColorSlider.GetComponent<UISlider>().value = R_CurObjs.GetComponent<Renderer>().materials[R_MaterialNo[0]].color.g;
        GreenColorSlider.transform.Find("Label").gameObject.GetComponent<UILabel>().text = ((int)(R_CurObjs.GetComponent<Renderer>().materials[R_MaterialNo[0]].color.g * 255)).ToString();

        BlueColorSlider.GetComponent<UISlider>().value = R_CurObjs.GetComponent<Renderer>().materials[R_MaterialNo[0]].color.b;
        BlueColorSlider.transform.Find("Label").gameObject.GetComponent<UILabel>().text = ((int)(R_CurObjs.GetComponent<Renderer>().materials[R_MaterialNo[0]].color.b * 255)).ToString();

        AlphaColorSlider.GetComponent<UISlider>().value = R_CurObjs.GetComponent<Renderer>().materials[R_MaterialNo[0]].color.a;
        AlphaColorSlider.transform.Find("Label").gameObject.GetComponent<UILabel>().text = ((int)(R_CurObjs.GetComponent<Renderer>().materials[R_MaterialNo[0]].color.a * 255)).ToString();
    }

    public void SetExtraColorSlider()
    {
        // Checks the shared current object as well as this part's own, so nothing happens until
        // some part has been fully selected, nor for a part with no right object.
        if (R_CurObjs == null || R_Objs == null || !RedColorSlider)
            return;

        NameLabelObject.GetComponent<UILabel>().text = transform.Find("Label").gameObject.GetComponent<UILabel>().text;

        // Only the right object is switched. The left object and both index lists keep the last
        // full selection, and only the alpha label is refreshed, not any slider value.
        R_CurObjs = R_Objs;
        AlphaColorSlider.transform.Find("Label").gameObject.GetComponent<UILabel>().text = ((int)(R_CurObjs.GetComponent<Renderer>().materials[R_MaterialNo[0]].color.a * 255)).ToString();
    }

    public void RedColorSliderControl()
    {
        // Guards against use before any selection; SetColorSlider sets the left object together
        // with the right one.
        if (R_CurObjs == null)
            return;

        // The value comes from this component's own UISlider, so this method needs the component
        // to sit on the slider object.
        float val = gameObject.GetComponent<UISlider>().value;
        transform.Find("Label").gameObject.GetComponent<UILabel>().text = ((int)(val * 255)).ToString();
        for (int i = 0; i < R_CurMaterialsNo.Length; i++)
        {
            // A material colour is a struct copy and can't be changed one channel at a time, so a
            // new Color is built with red replaced and the other channels read back. For example,
            // 0.2 on (1, 0.5, 0.5, 1) gives (0.2, 0.5, 0.5, 1).
            R_CurObjs.GetComponent<Renderer>().materials[R_CurMaterialsNo[i]].color = new Color(val, R_CurObjs.GetComponent<Renderer>().materials[R_CurMaterialsNo[i]].color.g, R_CurObjs.GetComponent<Renderer>().materials[R_CurMaterialsNo[i]].color.b,R_CurObjs.GetComponent<Renderer>().materials[R_CurMaterialsNo[i]].color.a);
            // The left material at the same list position takes the same red value, keeping both
            // sides matched.
            L_CurObjs.GetComponent<Renderer>().materials[L_CurMaterialsNo[i]].color = new Color(val, L_CurObjs.GetComponent<Renderer>().materials[L_CurMaterialsNo[i]].color.g, L_CurObjs.GetComponent<Renderer>().materials[L_CurMaterialsNo[i]].color.b, L_CurObjs.GetComponent<Renderer>().materials[L_CurMaterialsNo[i]].color.a);
        }

    }

    /// <summary>
    /// Same steps as the red control, replacing only green.
    /// </summary>
    public void GreenColorSliderControl()
    {
        if (R_CurObjs == null)
            return;

        float val = gameObject.GetComponent<UISlider>().value;
        transform.Find("Label").gameObject.GetComponent<UILabel>().text = ((int)(val * 255)).ToString();
        for (int i = 0; i < R_CurMaterialsNo.Length; i++)
        {
            R_CurObjs.GetComponent<Renderer>().materials[R_CurMaterialsNo[i]].color = new Color(R_CurObjs.GetComponent<Renderer>().materials[R_CurMaterialsNo[i]].color.r, val, R_CurObjs.GetComponent<Renderer>().materials[R_CurMaterialsNo[i]].color.b, R_CurObjs.GetComponent<Renderer>().materials[R_CurMaterialsNo[i]].color.a);
            L_CurObjs.GetComponent<Renderer>().materials[L_CurMaterialsNo[i]].color = new Color(L_CurObjs.GetComponent<Renderer>().materials[L_CurMaterialsNo[i]].color.r, val, L_CurObjs.GetComponent<Renderer>().materials[L_CurMaterialsNo[i]].color.b, L_CurObjs.GetComponent<Renderer>().materials[L_CurMaterialsNo[i]].color.a);
        }
    }

    /// <summary>
    /// Same steps, replacing only blue.
    /// </summary>
    public void BlueColorSliderControl()
    {
        if (R_CurObjs == null)
            return;

        float val = gameObject.GetComponent<UISlider>().value;
        transform.Find("Label").gameObject.GetComponent<UILabel>().text = ((int)(val * 255)).ToString();
        for (int i = 0; i < R_CurMaterialsNo.Length; i++)
        {
            R_CurObjs.GetComponent<Renderer>().materials[R_CurMaterialsNo[i]].color = new Color (R_CurObjs.GetComponent<Renderer>().materials[R_CurMaterialsNo[i]].color.r, R_CurObjs.GetComponent<Renderer>().materials[R_CurMaterialsNo[i]].color.g, val, R_CurObjs.GetComponent<Renderer>().materials[R_CurMaterialsNo[i]].color.a);
            L_CurObjs.GetComponent<Renderer>().materials[L_CurMaterialsNo[i]].color = new Color(L_CurObjs.GetComponent<Renderer>().materials[L_CurMaterialsNo[i]].color.r, L_CurObjs.GetComponent<Renderer>().materials[L_CurMaterialsNo[i]].color.g, val, L_CurObjs.GetComponent<Renderer>().materials[L_CurMaterialsNo[i]].color.a);
        }
    }

    /// <summary>
    /// Same steps, replacing only alpha, so 0 makes the listed materials' colour fully transparent.
    /// </summary>
    public void AlphaColorSliderControl()
    {
        if (R_CurObjs == null)
            return;

        float val = gameObject.GetComponent<UISlider>().value;
        transform.Find("Label").gameObject.GetComponent<UILabel>().text = ((int)(val * 255)).ToString();
        for (int i = 0; i < R_CurMaterialsNo.Length; i++)
        {
            R_CurObjs.GetComponent<Renderer>().materials[R_CurMaterialsNo[i]].color = new Color(R_CurObjs.GetComponent<Renderer>().materials[R_CurMaterialsNo[i]].color.r, R_CurObjs.GetComponent<Renderer>().materials[R_CurMaterialsNo[i]].color.g, R_CurObjs.GetComponent<Renderer>().materials[R_CurMaterialsNo[i]].color.b, val);
            L_CurObjs.GetComponent<Renderer>().materials[L_CurMaterialsNo[i]].color = new Color(L_CurObjs.GetComponent<Renderer>().materials[L_CurMaterialsNo[i]].color.r, L_CurObjs.GetComponent<Renderer>().materials[L_CurMaterialsNo[i]].color.g, L_CurObjs.GetComponent<Renderer>().materials[L_CurMaterialsNo[i]].color.b, val);
        }
    }

    /// <summary>
    /// Same steps as AlphaColorSliderControl; after SetExtraColorSlider it writes to the newly set
    /// right object with the earlier index lists and left object.
    /// </summary>
    public void ExtraAlphaColorSliderControl()
    {
        if (R_CurObjs == null)
            return;

        float val = gameObject.GetComponent<UISlider>().value;
        transform.Find("Label").gameObject.GetComponent<UILabel>().text = ((int)(val * 255)).ToString();
        for (int i = 0; i < R_CurMaterialsNo.Length; i++)
        {
            R_CurObjs.GetComponent<Renderer>().materials[R_CurMaterialsNo[i]].color = new Color(R_CurObjs.GetComponent<Renderer>().materials[R_CurMaterialsNo[i]].color.r, R_CurObjs.GetComponent<Renderer>().materials[R_CurMaterialsNo[i]].color.g, R_CurObjs.GetComponent<Renderer>().materials[R_CurMaterialsNo[i]].color.b, val);
            L_CurObjs.GetComponent<Renderer>().materials[L_CurMaterialsNo[i]].color = new Color(L_CurObjs.GetComponent<Renderer>().materials[L_CurMaterialsNo[i]].color.r, L_CurObjs.GetComponent<Renderer>().materials[L_CurMaterialsNo[i]].color.g, L_CurObjs.GetComponent<Renderer>().materials[L_CurMaterialsNo[i]].color.b, val);
        }
    }
}
