/*
 * Links a selected line's material settings to a set of NGUI sliders. A line object calls
 * SetColorSlider, which stores its parts in the static CurrentLineParts and loads the sliders and
 * their labels from one sample renderer. The sliders call the other handlers, which read the
 * UISlider value on the object they are attached to. Each handler writes that value into one
 * material property of every child renderer of every stored part. The handlers return without
 * effect until SetColorSlider has run at least once, and they always edit whichever line called it
 * most recently.
 */
using UnityEngine;

/// <summary>
/// Line color control.
/// </summary>
public class LineColorControl : MonoBehaviour
{
	/// <summary>
	/// The line part.
	/// </summary>
	public GameObject[] LinePart;

	/// <summary>
	/// The current line parts.
	/// </summary>
	public static GameObject[] CurrentLineParts;

	/// <summary>
	/// The red color slider.
	/// </summary>
	public GameObject RedColorSlider;

	/// <summary>
	/// The green color slider.
	/// </summary>
	public GameObject GreenColorSlider;

	/// <summary>
	/// The blue color slider.
	/// </summary>
	public GameObject BlueColorSlider;

	/// <summary>
	/// The name label object.
	/// </summary>
	public GameObject NameLabelObject;

	/// <summary>
	/// Sets the color slider.
	/// </summary>
	public void SetColorSlider()
	{
		// Returns before touching the shared selection when the first part is missing or the red
		// slider reference is unassigned or destroyed, using Unity's overloaded object comparison.
		if ((LinePart[0] == null) || (RedColorSlider == false))
		{
			return;
		}

		// Every slider handler on every instance reads this static field, so this call picks which
		// line the sliders edit from now on.
		CurrentLineParts = LinePart;

		NameLabelObject.GetComponent<UILabel> ().text = this.transform.name;

		// Only child 0 of part 0 is read, so if other children or parts differ, the sliders show
		// this one renderer's values.
		RedColorSlider.GetComponent<UISlider> ().value = LinePart [0].transform.GetChild (0).GetComponent<Renderer>().material.color.r;
		// Labels show the 0–1 channel scaled to 0–255 and truncated: 0.5 gives 127.5, shown as
		// 127.
		RedColorSlider.transform.Find ("Label").gameObject.GetComponent<UILabel> ().text = ((int)(LinePart [0].transform.GetChild (0).GetComponent<Renderer>().material.color.r * 255)).ToString();

		GreenColorSlider.GetComponent<UISlider> ().value = LinePart [0].transform.GetChild (0).GetComponent<Renderer>().material.color.g;
		GreenColorSlider.transform.Find ("Label").gameObject.GetComponent<UILabel> ().text = ((int)(LinePart [0].transform.GetChild (0).GetComponent<Renderer>().material.color.g * 255)).ToString();

		BlueColorSlider.GetComponent<UISlider> ().value = LinePart [0].transform.GetChild (0).GetComponent<Renderer>().material.color.b;
		BlueColorSlider.transform.Find ("Label").gameObject.GetComponent<UILabel> ().text = ((int)(LinePart [0].transform.GetChild (0).GetComponent<Renderer>().material.color.b * 255)).ToString();

		// The specular and shininess sliders are found by scene object name rather than through
		// fields, and are filled from the shader's "_SpecColor" and "_Shininess" properties.
		GameObject.Find ("08_SpecRed_r").GetComponent<UISlider> ().value = LinePart [0].transform.GetChild (0).GetComponent<Renderer>().material.GetColor ("_SpecColor").r;
		GameObject.Find ("08_SpecRed_r").transform.Find ("Label").GetComponent<UILabel> ().text = ((int)(LinePart [0].transform.GetChild (0).GetComponent<Renderer>().material.GetColor ("_SpecColor").r * 255)).ToString();

		GameObject.Find ("09_SpecGreen_g").GetComponent<UISlider> ().value = LinePart [0].transform.GetChild (0).GetComponent<Renderer>().material.GetColor ("_SpecColor").g;
		GameObject.Find ("09_SpecGreen_g").transform.Find ("Label").GetComponent<UILabel> ().text = ((int)(LinePart [0].transform.GetChild (0).GetComponent<Renderer>().material.GetColor ("_SpecColor").g * 255)).ToString();

		GameObject.Find ("10_SpecBlue_b").GetComponent<UISlider> ().value = LinePart [0].transform.GetChild (0).GetComponent<Renderer>().material.GetColor ("_SpecColor").b;
		GameObject.Find ("10_SpecBlue_b").transform.Find ("Label").GetComponent<UILabel> ().text = ((int)(LinePart [0].transform.GetChild (0).GetComponent<Renderer>().material.GetColor ("_SpecColor").b * 255)).ToString();

		GameObject.Find ("11_Shininess").GetComponent<UISlider> ().value = LinePart [0].transform.GetChild (0).GetComponent<Renderer>().material.GetFloat ("_Shininess");
		// Shininess is shown unscaled, matching the label that ShininessControl writes.
		GameObject.Find ("11_Shininess").transform.Find ("Label").GetComponent<UILabel> ().text = LinePart [0].transform.GetChild (0).GetComponent<Renderer>().material.GetFloat ("_Shininess").ToString();
	}

	/// <summary>
	/// Reds the color slider control.
	/// </summary>
	public void RedColorSliderControl()
	{
		// Does nothing until SetColorSlider has published a selection.
		if (CurrentLineParts == null)
		{
			return;
		}
			
		// The value comes from this component's own UISlider, so this handler must sit on the red
		// slider object, not on the line.
		float sliderValue = gameObject.GetComponent<UISlider> ().value;

		transform.Find ("Label").gameObject.GetComponent<UILabel> ().text = ((int)(sliderValue * 255)).ToString();

		foreach (GameObject part in CurrentLineParts)
		{
			for (int i = 0; i < part.transform.childCount; i++)
			{
				// Red takes the slider value while green, blue and alpha are copied from the
				// child's current color, so only red changes; every child of every selected part
				// is updated, not just the sampled one.
				part.transform.GetChild (i).GetComponent<Renderer>().material.color = new Color (sliderValue, part.transform.GetChild (i).GetComponent<Renderer>().material.color.g, part.transform.GetChild (i).GetComponent<Renderer>().material.color.b, part.transform.GetChild (i).GetComponent<Renderer>().material.color.a);
			}
		}
	}

	/// <summary>
	/// Greens the color slider control.
	/// </summary>
	public void GreenColorSliderControl()
	{
		if (CurrentLineParts == null)
		{
			return;
		}

		float sliderValue = gameObject.GetComponent<UISlider> ().value;

		transform.Find ("Label").gameObject.GetComponent<UILabel> ().text = ((int)(sliderValue * 255)).ToString();

		foreach (GameObject part in CurrentLineParts)
		{
			for (int i = 0; i < part.transform.childCount; i++)
			{
				// Same pattern as the red handler, with green as the only replaced channel.
				part.transform.GetChild (i).GetComponent<Renderer>().material.color = new Color (part.transform.GetChild (i).GetComponent<Renderer>().material.color.r, sliderValue, part.transform.GetChild (i).GetComponent<Renderer>().material.color.b, part.transform.GetChild (i).GetComponent<Renderer>().material.color.a);
			}
		}
	}

	/// <summary>
	/// Blues the color slider control.
	/// </summary>
	public void BlueColorSliderControl()
	{
		if (CurrentLineParts == null)
		{
			return;
		}

		float sliderValue = gameObject.GetComponent<UISlider> ().value;

		transform.Find ("Label").gameObject.GetComponent<UILabel> ().text = ((int)(sliderValue * 255)).ToString();

		foreach (GameObject part in CurrentLineParts)
		{
			for (int i = 0; i < part.transform.childCount; i++)
			{
				// Blue is the only replaced channel; red, green and alpha are copied from the
				// current color.
				part.transform.GetChild (i).GetComponent<Renderer>().material.color = new Color (part.transform.GetChild (i).GetComponent<Renderer>().material.color.r, part.transform.GetChild (i).GetComponent<Renderer>().material.color.g, sliderValue, part.transform.GetChild (i).GetComponent<Renderer>().material.color.a);
			}
		}
	}

	/// <summary>
	/// Specs the red slider control.
	/// </summary>
	public void SpecRedSliderControl()
	{
		if (CurrentLineParts == null)
		{
			return;
		}

		float sliderValue = gameObject.GetComponent<UISlider> ().value;

		transform.Find ("Label").gameObject.GetComponent<UILabel> ().text = ((int)(sliderValue * 255)).ToString();

		foreach (GameObject part in CurrentLineParts)
		{
			for (int i = 0; i < part.transform.childCount; i++)
			{
				// "_SpecColor" is read, its red replaced and its other channels kept, then the
				// result is written back through SetColor.
				Color spec = new Color (sliderValue, part.transform.GetChild (i).GetComponent<Renderer>().material.GetColor ("_SpecColor").g, part.transform.GetChild (i).GetComponent<Renderer>().material.GetColor ("_SpecColor").b, part.transform.GetChild (i).GetComponent<Renderer>().material.GetColor ("_SpecColor").a);
				part.transform.GetChild (i).GetComponent<Renderer>().material.SetColor ("_SpecColor", spec);
			}
		}
	}

	/// <summary>
	/// Specs the green slider control.
	/// </summary>
	public void SpecGreenSliderControl()
	{
		if (CurrentLineParts == null)
		{
			return;
		}

		float sliderValue = gameObject.GetComponent<UISlider> ().value;

		transform.Find ("Label").gameObject.GetComponent<UILabel> ().text = ((int)(sliderValue * 255)).ToString();
	
		foreach (GameObject part in CurrentLineParts)
		{
			for (int i = 0; i < part.transform.childCount; i++)
			{
				// Only the green channel of "_SpecColor" changes; red, blue and alpha are copied
				// from the current value.
				Color spec = new Color (part.transform.GetChild (i).GetComponent<Renderer>().material.GetColor ("_SpecColor").r, sliderValue, part.transform.GetChild (i).GetComponent<Renderer>().material.GetColor ("_SpecColor").b, part.transform.GetChild (i).GetComponent<Renderer>().material.GetColor ("_SpecColor").a);
				part.transform.GetChild (i).GetComponent<Renderer>().material.SetColor ("_SpecColor", spec);
			}
		}
	}

	/// <summary>
	/// Specs the blue slider control.
	/// </summary>
	public void SpecBlueSliderControl()
	{
		if (CurrentLineParts == null)
		{
			return;
		}

		float sliderValue = gameObject.GetComponent<UISlider> ().value;

		transform.Find ("Label").gameObject.GetComponent<UILabel> ().text = ((int)(sliderValue * 255)).ToString();

		foreach (GameObject part in CurrentLineParts)
		{
			for (int i = 0; i < part.transform.childCount; i++)
			{
				// Only the blue channel of "_SpecColor" changes; red, green and alpha are copied
				// from the current value.
				Color spec = new Color (part.transform.GetChild (i).GetComponent<Renderer>().material.GetColor ("_SpecColor").r, part.transform.GetChild (i).GetComponent<Renderer>().material.GetColor ("_SpecColor").g, sliderValue, part.transform.GetChild (i).GetComponent<Renderer>().material.GetColor ("_SpecColor").a);
				part.transform.GetChild (i).GetComponent<Renderer>().material.SetColor ("_SpecColor", spec);
			}
		}
	}

	/// <summary>
	/// Shininesses the control.
	/// </summary>
	public void ShininessControl()
	{
		if (CurrentLineParts == null)
		{
			return;
		}

		float sliderValue = gameObject.GetComponent<UISlider> ().value;

		// The raw slider value is shown without the 0–255 scaling the color handlers use.
		transform.Find ("Label").gameObject.GetComponent<UILabel> ().text = sliderValue.ToString ();

		foreach (GameObject part in CurrentLineParts)
		{
			for (int i = 0; i < part.transform.childCount; i++)
			{
				// The same shininess value is written to every child renderer of every selected
				// part.
				part.transform.GetChild (i).GetComponent<Renderer>().material.SetFloat ("_Shininess", sliderValue);
			}
		}
	}
}
