using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the host's part for a test: an empty world, the scripts' shared values back at their
/// scene defaults, and a hidden root to build a scene under before it is shown.
/// </summary>
public abstract class Host
{
	protected readonly GameObject Root;

	protected Host()
	{
		EngineLoop.Reset();
		L_SideMenu.LanguageSet = "eng";
		L_SideMenu.ContentLanguage = "eng";
		L_SideMenu.TextLevel = "expert";
		TouchControl._LockSpeed = 1;
		TouchControl.x = TouchControl.y = 0;
		TextFlow.CurrentTextObj = null;
		StatusTextEffect.DoNotTextEffect = false;
		PopupControl.DoNotScroll = false;
		PopupControl.BrDefaultValue = -1023.969f;
		TextFlow.ScrollPosY = -146.1f;
		Select12pm.ActivePoint1 = Select12pm.ActivePoint2 = null;
		R_SideMenuTab.PreviousMenuTab = null;
		R_SideMenuTab.Meridians = R_SideMenuTab.InEffs = R_SideMenuTab.Bodys = null;
		AlphaControl.R_CurObjs = AlphaControl.L_CurObjs = null;
		LineColorControl.CurrentLineParts = null;
		Root = new GameObject("Root");
		Root.SetActive(false);
	}

	/// <summary>Shows the scene, so Awake and OnEnable run, and steps one frame, so Start runs.</summary>
	protected void Play()
	{
		Root.SetActive(true);
		EngineLoop.Step();
	}

	protected GameObject Obj(string name, GameObject parent = null, string tag = null)
	{
		var go = new GameObject(name);
		go.transform.parent = (parent ?? Root).transform;
		if (tag != null) go.tag = tag;
		return go;
	}

	protected UILabel Label(string name, GameObject parent, string text = "")
	{
		var label = Obj(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	protected UISprite Sprite(string name, GameObject parent, string spriteName = "", string tag = null)
	{
		var sprite = Obj(name, parent, tag).AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	/// <summary>A renderer with count materials, each its own colour.</summary>
	protected static Material[] Mats(GameObject go, int count, Color? color = null)
	{
		var mats = new Material[count];
		for (int i = 0; i < count; i++)
			mats[i] = new Material(Shader.Find("Diffuse")) { color = color ?? new Color(i / 100f, 0.5f, 0.5f, 1) };
		(go.GetComponent<Renderer>() ?? go.AddComponent<Renderer>()).materials = mats;
		return mats;
	}

	/// <summary>A slider with its value label, and the handler script on the slider itself.</summary>
	protected T Slider<T>(string name, float value = 0) where T : MonoBehaviour, new()
	{
		var slider = Obj(name);
		slider.AddComponent<UISlider>().value = value;
		Label("Label", slider);
		slider.AddComponent<T>();
		return slider.GetComponent<T>();
	}

	protected static string Text(Component c) { return c.transform.Find("Label").GetComponent<UILabel>().text; }

	/// <summary>What the action writes to the log.</summary>
	protected static string Logged(Action action)
	{
		var log = new System.IO.StringWriter();
		Console.SetOut(log);
		action();
		Console.SetOut(new System.IO.StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		return log.ToString().Trim();
	}

	protected static void Near(float expected, float actual, float tolerance = 0.01f)
	{
		Assert.True(Math.Abs(expected - actual) <= tolerance, "expected " + expected + ", got " + actual);
	}
}
