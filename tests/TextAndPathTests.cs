/*
 * Tests TextFlow's red-label reveal, camera scroll and line numbering, then TweenPath's loop over
 * a trail of points and testTween's padded path. The line helper creates one drag camera and one
 * scroll object on first use, so every line in a fact scrolls the same camera. The path checks
 * record 90 frames and reduce each watched value to its runs with Changes.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A text line's reveal and scroll, and markers looping along a path.</summary>
public class TextAndPathTests : Host
{
	GameObject dragCamera, scroll;

	/// <summary>A line "name" under row (e.g. "Line07") under block, with its black and red labels.</summary>
	TextFlow Line(string block, string row, int blackWidth, float y)
	{
		// Rows after the first reuse the camera and scroll object. The number in the row name
		// becomes ConLineNum or OriLineNum depending on the block.
		if (dragCamera == null)
		{
			dragCamera = Obj("DragCamera");
			dragCamera.AddComponent<UIDraggableCamera>();
			scroll = Obj("TextScrVert");
		}
		var rowObj = Obj(row, Obj(block));
		rowObj.transform.localPosition = new Vector3(0, y, 0);
		var text = Obj("x_y_text_" + row, rowObj);
		text.AddComponent<UIDragCamera>().draggableCamera = dragCamera.GetComponent<UIDraggableCamera>();
		text.AddComponent<UILabel>();
		Label("Black", text).width = blackWidth;
		// The red label starts at width 30 and is tagged Red_Text.
		Obj("Red", text, "Red_Text").AddComponent<UILabel>().width = 30;
		var flow = text.AddComponent<TextFlow>();
		(flow.FirstSentence, flow.TextScrVert) = (true, scroll);
		return flow;
	}

	static int Red(TextFlow t) { return t.transform.Find("Red").GetComponent<UILabel>().width; }

	[Fact]
	public void TextFlowWidensTheRedLabelThenTheLinkedLineAndScrollsTheCameraToTheLine()
	{
		var first = Line("Content", "Line07", 100, -1.1f);
		var second = Line("Origin", "Line12", 60, -1.1f);
		first.TextPart2 = second.gameObject;
		Play();
		Assert.Same(first.gameObject, first.MasterTextPart);

		// Starting the first line (black width 100) gives ConLineNum 7, red width 40 and the
		// camera at y -4.
		first.TextFlowEffect();
		Assert.Equal((7f, 40), (TextFlow.ConLineNum, Red(first)));
		Assert.Equal(-4f, dragCamera.transform.localPosition.y);
		EngineLoop.Step(2);
		// Red stops at black width plus 20, so black 100 gives 120. The linked line starts only
		// after that and, with black 60, ends at 80. Once it starts, OriLineNum is 12 and it
		// becomes the current text.
		Assert.Equal((120, 30), (Red(first), Red(second)));
		EngineLoop.Step();
		Assert.Equal((120, 40), (Red(first), Red(second)));
		Assert.Equal((12f, second.gameObject), (TextFlow.OriLineNum, TextFlow.CurrentTextObj));
		EngineLoop.Step(10);
		Assert.Equal((120, 80), (Red(first), Red(second)));
		Assert.True(dragCamera.transform.localPosition.y <= -10f);
		// RedTextReset clears both lines, not just the one it is called on.
		first.RedTextReset();
		Assert.Equal((0, 0), (Red(first), Red(second)));
		// Restarting mid-reveal still brings the line to 80 after two steps, and disabling the
		// line clears it.
		first.TextFlowEffect();
		EngineLoop.Step();
		first.TextFlowEffect();
		EngineLoop.Step();
		Assert.Equal(80, Red(first));
		first.gameObject.SetActive(false);
		Assert.Equal(0, Red(first));
	}

	[Fact]
	public void NoRevealWhileTextEffectIsOffAndNoScrollWhileTheScrollViewIsHiddenOrScrollingIsOff()
	{
		var line = Line("Content", "Line03", 100, -5f);
		Play();
		// With either flag set nothing moves, and the red label reads 0 rather than the 30 set in
		// the helper.
		StatusTextEffect.DoNotTextEffect = true;
		PopupControl.DoNotScroll = true;
		line.TextFlowEffect();
		EngineLoop.Step(3);
		Assert.Equal((0, 0f), (Red(line), dragCamera.transform.localPosition.y));
		StatusTextEffect.DoNotTextEffect = PopupControl.DoNotScroll = false;
		// With the scroll object hidden, the reveal runs to 120 but the camera stays at 0.
		scroll.SetActive(false);
		line.TextFlowEffect();
		EngineLoop.Step(3);
		Assert.Equal((120, 0f), (Red(line), dragCamera.transform.localPosition.y));
	}

	/// <summary>
	/// Keeps each value that differs from the one before it, so runs collapse: 0,0,9,9,0 becomes
	/// 0,9,0.
	/// </summary>
	static T[] Changes<T>(System.Collections.Generic.IEnumerable<T> values)
	{
		return values.Where((v, i) => i == 0 || !Equals(v, values.ElementAt(i - 1))).ToArray();
	}

	/// <summary>
	/// Children are named 0 to count − 1, spaced 10 apart on x at y 5.
	/// </summary>
	Transform Trail(int count)
	{
		var trail = Obj("TrailLine");
		for (int i = 0; i < count; i++)
			Obj(i.ToString(), trail).transform.localPosition = new Vector3(i * 10, 5, 0);
		return trail.transform;
	}

	[Fact]
	public void TweenPathLoopsThroughThePointsHandingLayer9OnAndTestTweenRunsItsPaddedPath()
	{
		var marker = Obj("Marker").AddComponent<TweenPath>();
		marker.TrailLine = Trail(5);
		(marker.Point1, marker.Point2, marker.Point3, marker.Point4) = (1, 2, 3, 4);
		var mats = Enumerable.Range(1, 5).Select(i => Obj("pointmat" + i)).ToArray();
		(marker.pointmat1, marker.pointmat2, marker.pointmat3, marker.pointmat4, marker.pointmat5) = (mats[0], mats[1], mats[2], mats[3], mats[4]);
		// pointmat1 starts on layer 9, the layer whose holder is tracked below.
		mats[0].layer = 9;
		var test = Obj("Test", null);
		test.AddComponent<TrailRenderer>().enabled = false;
		var padded = test.AddComponent<testTween>();
		padded.TrailLine = marker.TrailLine;
		Play();
		padded.tween();

		var frames = Enumerable.Range(0, 90).Select(f =>
		{
			EngineLoop.Step();
			return (lit: Array.FindIndex(mats, m => m.layer == 9), fifth: mats[4].layer, x: marker.transform.position.x, trail: test.GetComponent<TrailRenderer>().enabled, tx: test.transform.position.x);
		}).ToArray();
		// Layer 9 passes from pointmat1 through pointmat5, then leaves all of them, and the next
		// loop starts at pointmat2. The marker's x follows 0 to 40 and then back to 0.
		Assert.Equal(new[] { 0, 1, 2, 3, 4, -1, 1 }, Changes(frames.Select(f => f.lit)).Take(7));
		Assert.Equal(new[] { 0, 9, 0 }, Changes(frames.Select(f => f.fifth)).Take(3));
		Assert.Equal(new[] { 0f, 10, 20, 30, 40, 0, 10 }, Changes(frames.Select(f => f.x)).Take(7));
		// testTween repeats the first and last trail points three times each and runs once to x
		// 40. Its trail renderer is on during the run and off after, and currentWaypoint ends at
		// 1.
		Assert.Equal("000123444", string.Concat(padded.path.Select(p => p.name)));
		Assert.Equal(new[] { false, true, false }, Changes(frames.Select(f => f.trail)));
		Assert.Equal(new[] { 0f, 10, 20, 30, 40 }, Changes(frames.Select(f => f.tx)));
		Assert.Equal(1, padded.currentWaypoint);

		// TweenPathPart's tween must write at least one log message.
		var part = Obj("Part").AddComponent<TweenPathPart>();
		Assert.NotEmpty(Logged(part.tween));
	}
}
