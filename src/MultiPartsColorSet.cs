using UnityEngine;

/// <summary>
/// Multi parts color set.
/// </summary>
public class MultiPartsColorSet : MonoBehaviour
{
	public float RedValue;

	public float GreenValue;

	public float BlueValue;

	public float AlphaValue;

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{
		// Objects tagged Body keep their existing material colours.
		if (gameObject.tag != "Body")
		{
			ColorSetting();
		}
	}

	/// <summary>
	/// Colors the setting.
	/// </summary>
	private void ColorSetting()
	{
		for (int index = 0; index < gameObject.GetComponent<Renderer> ().materials.Length; index++)
		{
			// Inspector values are on a 0..255 scale and divided down to 0..1, e.g. 255 gives 1
			// and 51 gives 0.2; every material on the renderer gets the same colour.
			gameObject.GetComponent<Renderer> ().materials [index].color = new Color (RedValue / 255, GreenValue / 255, BlueValue / 255, AlphaValue / 255);
		}
	}
}
