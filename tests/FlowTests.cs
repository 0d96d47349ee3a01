/*
 * A topic button, Select12pm, holds three '$'-split text assets and a ContentPopup of three
 * panels, each with a black and a red label. Its hidden line holds the flow: Part adds a TrailLine
 * of numbered points with an InnerEffect marker, and Flow ties parts to one WaypointMove. After
 * Set12pm, stepping the loop moves the marker. Each WayPointSpot it passes adds the next text
 * piece to the red labels, and the tests check where the panels end up for given label heights.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// A topic (Select12pm) with its popup of text panels, and a meridian flow: InnerEffect parts on
/// TrailLines started by a WaypointMove on the topic's line.
/// </summary>
public class FlowTests : Host
{
	readonly Select12pm topic;
	readonly PopupControl popup;
	readonly GameObject line;

	public FlowTests()
	{
		var popupObj = Obj("ContentPopup");
		popup = popupObj.AddComponent<PopupControl>();
		var btn = Obj("12pm_Btn", null, "R_SubTab");
		topic = btn.AddComponent<Select12pm>();
		// Each asset splits into three pieces, so the full texts read k0k1k2, e0e1e2 and o0o1o2.
		topic.TextKor = new TextAsset("k0$k1$k2");
		topic.TextEng = new TextAsset("e0$e1$e2");
		topic.TextOrigin = new TextAsset("o0$o1$o2");
		UILabel[] labels = new[] { "Kor", "Eng", "Origin" }.SelectMany(n =>
		{
			var panel = Obj(n + "Panel", popupObj);
			panel.AddComponent<UIPanel>();
			return new[] { Label(n + "Black", panel), Label(n + "Red", panel) };
		}).ToArray();
		topic.KorBlack = labels[0]; topic.KorRed = labels[1];
		topic.EngBlack = labels[2]; topic.EngRed = labels[3];
		topic.OriginBlack = labels[4]; topic.OriginRed = labels[5];
		topic.Subtitle1 = Sprite("Subtitle1", null).gameObject;
		topic.Subtitle2 = Sprite("Subtitle2", null).gameObject;
		topic.SubtitleName = "_lung_";
		line = Obj("Line_12pm", null, "12pm");
		// The line starts hidden; Set12pm is expected to show it.
		line.SetActive(false);
		topic.line = line;
	}

	/// <summary>A flow part on a TrailLine of count points "0".."count-1", a step of 10 apart.</summary>
	InnerEffect Part(string name, int count, params WayPointSpot[] spots)
	{
		var trail = Obj(name + "_Trail", line);
		for (int i = 0; i < count; i++)
			Obj(i.ToString(), trail).transform.localPosition = new Vector3(i * 10, 0, 0);
		var marker = Obj(name, line);
		marker.AddComponent<TrailRenderer>();
		var part = marker.AddComponent<InnerEffect>();
		part.TrailLine = trail.transform;
		part.SelectBtn = topic;
		part.WPspot = spots;
		return part;
	}

	WaypointMove Flow(params InnerEffect[] parts)
	{
		var manager = Obj("Flow", line);
		// Every part names the same manager object, which carries the WaypointMove.
		foreach (var p in parts) p.TweenManager = manager;
		var flow = manager.AddComponent<WaypointMove>();
		flow.TweenParts = parts;
		return flow;
	}

	/// <summary>
	/// WayPointSpotNo is a point index, and TextNo n brings in piece n - 1, so "1" gives e0.
	/// </summary>
	static WayPointSpot Spot(int no, string text) { return new WayPointSpot { WayPointSpotNo = no, TextNo = text }; }

	[Fact]
	public void FlowAppendsTheTextPiecesInOrderAsTheMarkerPassesTheWaypoints()
	{
		var part = Part("Part1", 5, Spot(0, "1"), Spot(2, "2"), Spot(4, "3"));
		part.StartPart = true;
		Flow(part);
		Play();
		topic.Set12pm();
		var seen = new List<string>();
		// Only changes are recorded, so the check covers the order of the texts, not how long each
		// lasts.
		for (int frame = 0; frame < 40; frame++)
		{
			if (seen.LastOrDefault() != topic.EngRed.text)
				seen.Add(topic.EngRed.text);
			EngineLoop.Step();
		}
		Assert.Equal(new[] { "", "e0", "e0e1", "e0e1e2" }, seen);
		Assert.Equal("k0k1k2", topic.KorRed.text);
		Assert.Equal("o0o1o2", topic.OriginRed.text);
		// The marker is expected to stop at x = 20 with its TrailRenderer off.
		Assert.Equal(20f, part.transform.position.x);
		Assert.False(part.GetComponent<TrailRenderer>().enabled);
		// With the labels' default heights, the Kor panel sits at (-548, -640, 0).
		Assert.Equal(new Vector3(-548, -640, 0), topic.KorRed.transform.parent.localPosition);
	}

	[Fact]
	public void PartsChainThroughWaypointMoveAndPanelsSpringUpByTheTextOverflow()
	{
		var first = Part("PartA", 3, Spot(0, "sub"), Spot(1, "1"));
		var second = Part("PartB", 3, Spot(1, "2"));
		(first.StartPart, first.delaytime) = (true, 2);
		second.gameObject.SetActive(false);
		Flow(first, second);
		(topic.EngRed.height, topic.OriginRed.height) = (400, 200);
		Play();
		topic.Set12pm();
		Assert.Equal("", topic.EngRed.text);
		(topic.EngRed.text, topic.TextNo) = ("stale", 2);
		EngineLoop.Step(60);
		Assert.Equal(("e0", "o0"), (topic.EngRed.text, topic.OriginRed.text));
		// With EngRed 400 and OriginRed 200 high, the Kor panel is at -540, 100 above the default
		// -640.
		Assert.Equal(-540f, topic.KorRed.transform.parent.localPosition.y, 2);
		Assert.Equal(new Vector3(270, -640, 0), topic.OriginRed.transform.parent.localPosition);

		popup.FullSize = true;
		(topic.EngRed.height, topic.OriginRed.height) = (400, 900);
		EngineLoop.Step(100);
		Assert.True(second.gameObject.activeSelf);
		Assert.Equal(("e0e1", "o0o1"), (topic.EngRed.text, topic.OriginRed.text));
		Assert.Equal(-640f, topic.KorRed.transform.parent.localPosition.y, 2);
		Assert.Equal(-490f, topic.OriginRed.transform.parent.localPosition.y, 2);
	}

	[Fact]
	public void WaypointEffectsTwinkleAndSwingOrgansStopTwinkleStopsAndAnEnteredPointBlinks()
	{
		var twinkle = Obj("Twinkle");
		Material rim = Mats(twinkle, 1)[0];
		var organ = Obj("Organ");
		Material[] organMats = Mats(organ, 2);
		organ.AddComponent<BodyColorSet>();
		var spot = Spot(1, "sub");
		(spot.ShaderChangeCheck, spot.WaitTime, spot.TwinkleParts) = (true, 0.1f, new[] { twinkle });
		(spot.OrgansCheck, spot.TwOrgans) = (true, new TwinkleOrgans { OrgansParts = new[] { organ }, No = new[] { 1 } });
		var part = Part("Part", 12, spot);
		// Layer 5 is expected to fall back to 0 once the marker is past the spot.
		part.gameObject.layer = 5;
		Flow(part);
		Play();
		topic.Set12pm();
		EngineLoop.Step(2);
		Assert.True(part.GetComponent<TrailRenderer>().enabled);
		// After two steps, slot 1's alpha lies between 0.23 and 0.63, and its green, 0.5 from
		// Mats, is unchanged.
		Assert.InRange(organMats[1].color.a, 0.23f, 0.63f);
		Assert.Equal(0.5f, organMats[1].color.g);
		EngineLoop.Step(20);
		// The twinkle part gets tagged Point with a white rim, and _RimPower changes from one step
		// to the next.
		Assert.Equal(("Point", Color.white), (twinkle.tag, rim.GetColor("_RimColor")));
		float power = rim.GetFloat("_RimPower");
		EngineLoop.Step();
		Assert.NotEqual(power, rim.GetFloat("_RimPower"));
		Assert.Equal(0, part.gameObject.layer);
		Assert.False(part.GetComponent<TrailRenderer>().enabled);

		// The sample is taken one step after StopTwinkle; five steps later _RimPower has not
		// moved.
		part.gameObject.SendMessage("StopTwinkle");
		EngineLoop.Step();
		power = rim.GetFloat("_RimPower");
		EngineLoop.Step(5);
		Assert.Equal(power, rim.GetFloat("_RimPower"));

		var point = Obj("Point");
		Material pointRim = Mats(point, 1)[0];
		// The entered collider's object loses its Point tag within 45 steps and has it back, with
		// a white rim, 10 steps later.
		part.gameObject.SendMessage("OnTriggerEnter", point.AddComponent<BoxCollider>());
		EngineLoop.Step(45);
		Assert.Equal("Untagged", point.tag);
		EngineLoop.Step(10);
		Assert.Equal(("Point", Color.white), (point.tag, pointRim.GetColor("_RimColor")));

		(part.speed, part.currentWaypoint) = (1, 2);
		part.tween();
		EngineLoop.Step(10);
		Assert.InRange(part.transform.position.x, 21f, 89f);
		// Switching the object off and on resets it: 60 steps later it rests at the origin with
		// currentWaypoint 0.
		part.gameObject.SetActive(false);
		part.gameObject.SetActive(true);
		EngineLoop.Step(60);
		Assert.Equal((Vector3.zero, 0), (part.transform.position, part.currentWaypoint));
	}

	[Fact]
	public void Set12pmHidesOtherTopicsShowsThisOneAndLoadsItsTexts()
	{
		// Other objects tagged 12pm are hidden even though topic.line, also tagged 12pm, is shown.
		var others = new[] { "12pm", "12dm", "8ex", "TextContent", "OriginTextPanel" }.Select(t => Obj("Other" + t, null, t)).ToArray();
		var multi = Obj("Multi", null, "MultiBtn");
		Label("Label", multi).color = Color.white;
		Obj("On", multi);
		// The Point-tagged object and the rims under both previous active points are expected to
		// turn black, and the tag is cleared.
		var lit = Obj("Lit", null, "Point");
		Material litRim = Mats(lit, 1)[0];
		var old1 = Obj("OldPoint1");
		var old2 = Obj("OldPoint2");
		Material rim1 = Mats(Obj("Rim", Obj("Group", old1)), 1)[0], rim2 = Mats(Obj("Rim", Obj("Group", old2)), 1)[0];
		var tab2 = Obj("Tab2", null, "R_SubTab").AddComponent<Select12pm>();
		topic.ContentPopup = Sprite("Frame", null).gameObject;
		(topic.AllBack, topic.ContentUI, topic.OriginContentUI) = (Obj("AllBack"), Obj("ContentUI"), Obj("OriginUI"));
		var colliders = new[] { topic.AllBack, topic.ContentUI, topic.OriginContentUI }.Select(g => g.AddComponent<BoxCollider>()).ToArray();
		topic.point = Obj("Point");
		topic.ExPoint = Obj("ExPoint");
		topic.TextContent = Obj("Text");
		var row = Obj("Line01", topic.TextContent);
		var fullLink = Obj("FullLink");
		foreach (var g in new[] { topic.ContentUI, topic.OriginContentUI, topic.point, topic.ExPoint, topic.TextContent }) g.SetActive(false);
		Play();
		(Select12pm.ActivePoint1, Select12pm.ActivePoint2) = (old1, old2);
		foreach (var m in new[] { litRim, rim1, rim2 }) m.SetColor("_RimColor", Color.white);
		foreach (var c in colliders) c.enabled = false;
		(tab2.BtnOn, topic.TextNo, topic.EngRed.text) = (true, 2, "old");
		// The clear sprite colour and the disabled colliders are expected to come back white and
		// enabled.
		topic.ContentPopup.GetComponent<UISprite>().color = Color.clear;

		topic.Set12pm();
		Assert.All(others, o => Assert.False(o.activeSelf));
		Assert.Equal((Color.black, false), (multi.transform.Find("Label").GetComponent<UILabel>().color, multi.transform.Find("On").gameObject.activeSelf));
		Assert.Equal(("Untagged", Color.black, Color.black, Color.black), (lit.tag, litRim.GetColor("_RimColor"), rim1.GetColor("_RimColor"), rim2.GetColor("_RimColor")));
		Assert.Equal((true, false), (old1.activeSelf, old2.activeSelf));
		Assert.Equal((true, false), (topic.BtnOn, tab2.BtnOn));
		Assert.Equal(Color.white, topic.ContentPopup.GetComponent<UISprite>().color);
		Assert.All(colliders, c => Assert.True(c.enabled));
		Assert.True(topic.ContentUI.activeSelf && topic.OriginContentUI.activeSelf && line.activeSelf && topic.point.activeSelf && topic.ExPoint.activeSelf);
		Assert.Equal((topic.point, topic.ExPoint), (Select12pm.ActivePoint1, Select12pm.ActivePoint2));
		// Sprite names join title1 or title2, SubtitleName "_lung_" and the "eng" language Host
		// sets.
		Assert.Equal(("title1_lung_eng", "title2_lung_eng"), (topic.Subtitle1.GetComponent<UISprite>().spriteName, topic.Subtitle2.GetComponent<UISprite>().spriteName));
		Assert.Equal((true, false), (topic.TextContent.activeSelf, row.activeSelf));
		// Black labels get the full texts with '$' removed; the red label is cleared, TextNo goes
		// to 0, and FullLink stays hidden.
		Assert.Equal(("k0k1k2", "e0e1e2", "o0o1o2", ""), (topic.KorBlack.text, topic.EngBlack.text, topic.OriginBlack.text, topic.EngRed.text));
		Assert.Equal((0, false), (topic.TextNo, fullLink.activeSelf));
		EngineLoop.Step(60);
		// After 60 steps both black panels sit at y -689.
		Assert.Equal(new Vector3(-548, -689, 0), topic.EngBlack.transform.parent.localPosition);
		Assert.Equal(new Vector3(270, -689, 0), topic.OriginBlack.transform.parent.localPosition);

		// BtnPanelOff and BtnPanelOn hide and show point.
		topic.BtnPanelOff();
		Assert.False(topic.point.activeSelf);
		topic.BtnPanelOn();
		Assert.True(topic.point.activeSelf);
	}
}
