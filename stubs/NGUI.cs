// Plain stand-in for NGUI (widgets, panels, slider, spring, tween target, drag camera, maths), written from the scripts' calls.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 20;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange;
	public GameObject cachedGameObject { get { return gameObject; } }
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class TweenPosition : MonoBehaviour
{
	public Vector3 to;
}

public class UIDraggableCamera : MonoBehaviour
{
	public Transform rootForBounds;
}

public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;
}

/// <summary>
/// Moves its object's localPosition toward the target a little each frame, more with a higher
/// strength, and stops once it is there.
/// </summary>
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		float step = 1f - (float)Math.Exp(-strength * Time.deltaTime * 4);
		transform.localPosition = Vector3.Lerp(transform.localPosition, target, step);
		if ((transform.localPosition - target).magnitude < 0.01f)
		{
			transform.localPosition = target;
			enabled = false;
		}
	}
}

public static class NGUIMath
{
	// The offset that moves the area [minArea, maxArea] inside [minRect, maxRect]; an area larger
	// than the rect is centred on it.
	public static Vector3 ConstrainRect(Vector2 minRect, Vector2 maxRect, Vector2 minArea, Vector2 maxArea)
	{
		return new Vector3(Axis(minRect.x, maxRect.x, minArea.x, maxArea.x), Axis(minRect.y, maxRect.y, minArea.y, maxArea.y), 0);
	}

	static float Axis(float min, float max, float areaMin, float areaMax)
	{
		if (areaMax - areaMin > max - min) return (min + max - areaMin - areaMax) / 2;
		if (areaMin < min) return min - areaMin;
		if (areaMax > max) return max - areaMax;
		return 0;
	}

	// The world bounds of the shown widgets under the transform, each a width x height rect at its
	// position, scaled by its transform's world scale.
	public static Bounds CalculateAbsoluteWidgetBounds(Transform trans)
	{
		UIWidget[] widgets = trans.GetComponentsInChildren<UIWidget>();
		if (widgets.Length == 0) return new Bounds(trans.position, Vector3.zero);
		var b = new Bounds(widgets[0].transform.position, Vector3.zero);
		foreach (UIWidget w in widgets)
			b.Encapsulate(new Bounds(w.transform.position, Vector3.Scale(w.transform.WorldScale, new Vector3(w.width, w.height, 0))));
		return b;
	}
}
