/*
 * Exercises DrawLine strokes, the loading scene, width-based layout, SmoothLook and the scroll
 * bar's drag log. Strokes are fed in as a held mouse button moved one position per engine step.
 * Segment colours are read from the static DrawLine.line, so its state carries over between calls
 * within a fact. The layout and loading checks set Screen.width or read static values that the
 * components write during Play.
 */
using System.Linq;
using UnityEngine;
using Vectrosity;
using Xunit;

/// <summary>Drawing, loading, layout, look-at and scroll bounds.</summary>
public class ScreenTests : Host
{
	DrawLine Drawer()
	{
		for (int i = 0; i < 3; i++) Obj("Camera" + i).AddComponent<Camera>();
		var draw = Obj("Draw").AddComponent<DrawLine>();
		draw.maxPoints = 8;
		draw.ColorInfo = Sprite("ColorInfo", null).gameObject;
		draw.PenBtn = Obj("PenBtn");
		Sprite("Background", draw.PenBtn, "button_pen_on");
		return draw;
	}

	/// <summary>
	/// Holds button 0 and moves to each x at y 100 with one step per point, then releases and steps
	/// once more so the release is seen.
	/// </summary>
	static void Stroke(params float[] xs)
	{
		Input.SetMouseButton(0, true);
		foreach (float x in xs)
		{
			Input.mousePosition = new Vector3(x, 100, 0);
			EngineLoop.Step();
		}
		Input.SetMouseButton(0, false);
		EngineLoop.Step();
	}

	/// <summary>
	/// The first seven segment colours of the shared line.
	/// </summary>
	static Color[] Colors() { return Enumerable.Range(0, 7).Select(DrawLine.line.GetColor).ToArray(); }

	[Fact]
	public void StrokesAreDrawnAfterAColourIsChosenAndUndoRedoAndResetWork()
	{
		var draw = Drawer();
		Play();
		// Before a colour is chosen a stroke adds nothing, so lineIndex stays 0.
		Stroke(100, 120);
		Assert.Equal(0, draw.lineIndex);

		draw.LineColorSetRed();
		Assert.Equal(Color.red, draw.ColorInfo.GetComponent<UISprite>().color);
		// Three points in red give lineIndex 2, DrewLineIndex 1 and maxDrawIndex 2.
		Stroke(100, 103, 120);
		Assert.Equal((2, 1, 2), (draw.lineIndex, draw.DrewLineIndex, DrawLine.line.maxDrawIndex));
		draw.LineColorSetBlue();
		Stroke(200, 220);
		// The one-point stroke adds no segment. After the two blue strokes lineIndex is 4 and
		// DrewLineIndex is 2, and segments 2 to 6 are blue.
		Stroke(220);
		Assert.Equal((4, 2), (draw.lineIndex, draw.DrewLineIndex));
		Color[] drawn = Colors();
		Assert.Equal(new[] { Color.clear, Color.red, Color.blue, Color.blue, Color.blue, Color.blue, Color.blue }, drawn);

		// Undo sets segments 2 and 3 to clear while segment 4 stays blue. A one-point stroke
		// between undo and redo does not stop RedoDrawLine from restoring every colour and
		// DrewLineIndex 2.
		draw.UndoDrawLine();
		Assert.Equal(new[] { Color.clear, Color.red, Color.clear, Color.clear, Color.blue }, Colors().Take(5));
		Stroke(220);
		draw.RedoDrawLine();
		Assert.Equal(drawn, Colors());
		Assert.Equal(2, draw.DrewLineIndex);

		// A collider on layer 8, scaled 1000 by 1000 and placed at z 10, blocks the stroke, so
		// lineIndex stays 4.
		var ui = Obj("Button");
		ui.AddComponent<BoxCollider>();
		(ui.layer, ui.transform.localScale) = (8, new Vector3(1000, 1000, 1));
		ui.transform.position = new Vector3(0, 0, 10);
		Stroke(300, 320);
		Assert.Equal(4, draw.lineIndex);
		ui.SetActive(false);

		// With maxPoints 8, this four-point stroke starting from index 4 leaves lineIndex at 0.
		// The next stroke still uses the blue chosen earlier.
		Stroke(300, 320, 340, 360);
		Assert.Equal(0, draw.lineIndex);
		Stroke(100, 120);
		Assert.Equal(Color.blue, DrawLine.line.GetColor(1));
		// ResetLine zeroes lineIndex, DrewLineIndex and maxDrawIndex, but drawing afterwards still
		// needs a fresh colour choice before segment 1 turns red.
		draw.ResetLine();
		Assert.Equal((0, 0, 0), (draw.lineIndex, draw.DrewLineIndex, DrawLine.line.maxDrawIndex));
		Stroke(120);
		draw.LineColorSetRed();
		Stroke(100, 110, 130);
		Assert.Equal(Color.red, DrawLine.line.GetColor(1));
		draw.UndoDrawLine();
		Assert.Equal(new[] { Color.clear, Color.clear, Color.clear }, Colors().Take(3));
		Stroke(100, 120);
		// Disabling the DrawLine object resets lineIndex and drops _on from the pen button's
		// sprite name.
		draw.gameObject.SetActive(false);
		Assert.Equal((0, "button_pen"), (draw.lineIndex, draw.PenBtn.transform.Find("Background").GetComponent<UISprite>().spriteName));
	}

	[Fact]
	public void LoadingBackgroundFitsTheScreenAndTheIndicatorTurnsWhileLevel1Loads()
	{
		var background = Obj("Background");
		background.transform.localScale = new Vector3(1, 1, 3);
		background.AddComponent<LoadingScene>();
		var spinner = Obj("NowLoading");
		spinner.AddComponent<LoadingScene>();
		Play();
		// The background scale becomes 1024 by 768 and keeps z 3, and level 1 is requested.
		Assert.Equal(new Vector3(1024, 768, 3), background.transform.localScale);
		Assert.Equal(1, Application.LevelAsked);
		// The indicator reads 356, then 344 after three more steps. This fits 4 degrees per step:
		// 360 − 4 = 356 and 356 − 3 × 4 = 344.
		Near(356f, spinner.transform.eulerAngles.z);
		EngineLoop.Step(3);
		Near(344f, spinner.transform.eulerAngles.z);
		Assert.Equal(Quaternion.identity, background.transform.rotation);
	}

	/// <summary>
	/// Widths 720, 1200 and 768 pick the GalS3, 5to8 and 3to5 fields for x and y scale, along with
	/// their own static values and panel target. Width 1024 leaves the position and scale at 9 and
	/// the panel target at 7.
	/// </summary>
	[Theory]
	[InlineData(720, 1, 2, -1344, -306.5f, -550)]
	[InlineData(1200, 3, 4, -1216, -243f, -500)]
	[InlineData(768, 5, 6, -1243, -254.7f, -510)]
	[InlineData(1024, 9, 9, -1023.969f, -146.1f, 7)]
	public void LayoutFollowsTheScreenWidthGroup(int width, float x, float scale, float brDefault, float scrollY, float panelY)
	{
		Screen.width = width;
		var layout = Obj("Layout");
		layout.transform.localPosition = new Vector3(9, 9, 0);
		layout.transform.localScale = new Vector3(9, 9, 9);
		var set = layout.AddComponent<ScreenPositionSet>();
		(set.X_GalS3, set.scalX_s3, set.scalY_s3) = (1, 2, 2);
		(set.X_5to8, set.scalX_5to8, set.scalY_5to8) = (3, 4, 4);
		(set.X_3to5, set.scalX_3to5, set.scalY_3to5) = (5, 0, 6);
		set.Panel = Obj("Panel");
		set.Panel.AddComponent<TweenPosition>().to = new Vector3(0, 7, 0);
		var window = Obj("FullWindow");
		window.AddComponent<ScreenPositionSet>();
		Play();
		// The z scale is never changed. The 3to5 group has scalX 0, yet y still follows scalY.
		Assert.Equal((x, scale, 9f), (layout.transform.localPosition.x, layout.transform.localScale.y, layout.transform.localScale.z));
		Assert.Equal((brDefault, scrollY, panelY), (PopupControl.BrDefaultValue, TextFlow.ScrollPosY, set.Panel.GetComponent<TweenPosition>().to.y));
		Assert.False(window.activeSelf);

		// A component added after Play at width 720, with its fields left at their defaults,
		// leaves the scale at one.
		set.scalX_s3 = 0;
		Screen.width = 720;
		Obj("Layout2").AddComponent<ScreenPositionSet>();
		Assert.Equal(Vector3.one, Root.transform.Find("Layout2").localScale);
	}

	[Theory]
	[InlineData(false, 90f)]
	[InlineData(true, 10.8f)]
	public void SmoothLookTurnsToTheTargetAtOnceOrDamped(bool smooth, float yaw)
	{
		// Without smoothing the yaw is 90 right after Play; with smoothing it is only 10.8, and it
		// reaches 90 within 300 steps.
		var looker = Obj("Looker");
		looker.AddComponent<Rigidbody>();
		var look = looker.AddComponent<SmoothLook>();
		(look.target, look.smooth) = (Obj("Target").transform, smooth);
		look.target.position = new Vector3(10, 0, 0);
		Play();
		Assert.True(looker.GetComponent<Rigidbody>().freezeRotation);
		Near(yaw, looker.transform.eulerAngles.y, 0.05f);
		EngineLoop.Step(300);
		Near(90f, looker.transform.eulerAngles.y, 0.05f);
		// A null target leaves the rotation where it is.
		look.target = null;
		EngineLoop.Step();
		Near(90f, looker.transform.eulerAngles.y, 0.05f);
	}

	[Fact]
	public void DragLogsTheWidgetBoundsUnderTheFifthCamerasRoot()
	{
		var cameras = Enumerable.Range(0, 5).Select(i => Obj("Camera" + i)).ToArray();
		foreach (var c in cameras) c.AddComponent<Camera>();
		cameras[4].transform.position = new Vector3(0, -30, 0);
		var root = Obj("Content");
		root.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		cameras[4].AddComponent<UIDraggableCamera>().rootForBounds = root.transform;
		Label("Line1", root).height = 20;
		Label("Line2", root).transform.localPosition = new Vector3(0, -50, 0);
		var bar = Obj("ScrollBar");
		bar.AddComponent<CameraScrollBar>();
		Play();
		// The expected text depends on the label bounds under the half-scale root and on the fifth
		// camera, which is placed at y -30.
		Assert.Equal("35 : -30", Logged(() => bar.SendMessage("OnDrag")));
	}
}
