/*
 * Colour scripts read a part's material colours into UISlider values and value labels, and slider
 * handlers write changes back to chosen material slots. Start-colour scripts set or record colours
 * when the scene plays, and InnerSetActive fades parts one after another. Labels show a channel on
 * a 0 to 255 scale, cut down to a whole number: 0.25 shows as 63 and 0.7 as 178.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Colouring body parts and lines, start colours, and fading parts out.</summary>
public class ColourTests : Host
{
	[Fact]
	public void AlphaControlLoadsTheSlidersFromThePartAndEachSliderChangesOnlyItsChannelOnTheListedMaterials()
	{
		Label("NameLabel", null).tag = "NameLabel";
		var part = Obj("Liver").AddComponent<AlphaControl>();
		Label("Label", part.gameObject, "Liver");
		(part.R_Objs, part.L_Objs) = (Obj("Liver_R"), Obj("Liver_L"));
		// R_MaterialNo {1, 2} and L_MaterialNo {0, 1} pick the slots the sliders may change, so
		// right[0] and left[2] must keep their start colours.
		Material[] right = Mats(part.R_Objs, 3, new Color(0.5f, 0.25f, 1, 0.2f)), left = Mats(part.L_Objs, 3, new Color(0.1f, 0.1f, 0.1f, 1));
		(part.R_MaterialNo, part.L_MaterialNo) = (new[] { 1, 2 }, new[] { 0, 1 });
		var sliders = new[] { "Red", "Green", "Blue", "Alpha", "ExtraAlpha" }.Select(n => Slider<AlphaControl>(n, 0.8f)).ToArray();
		(part.RedColorSlider, part.GreenColorSlider, part.BlueColorSlider, part.AlphaColorSlider) = (sliders[0].gameObject, sliders[1].gameObject, sliders[2].gameObject, sliders[3].gameObject);
		// bare has no objects or sliders. Its SetColorSlider must not throw and must not overwrite
		// the values part has just loaded.
		var bare = Obj("Bare").AddComponent<AlphaControl>();
		var extra = Obj("Extra").AddComponent<AlphaControl>();
		Label("Label", extra.gameObject, "Extra");
		(extra.R_Objs, extra.RedColorSlider, extra.AlphaColorSlider, extra.R_MaterialNo) = (Obj("Extra_R"), part.RedColorSlider, part.AlphaColorSlider, new[] { 0 });
		Mats(extra.R_Objs, 1, new Color(0, 0, 0, 0.6f));
		Play();

		// Before any part is selected, the red label stays empty and right[1] keeps blue 1.
		sliders[0].RedColorSliderControl();
		extra.SetExtraColorSlider();
		Assert.Equal(("", 1f), (Text(sliders[0]), right[1].color.b));

		part.SetColorSlider();
		bare.SetColorSlider();
		Assert.Equal("Liver", GameObject.FindGameObjectWithTag("NameLabel").GetComponent<UILabel>().text);
		Assert.Equal(new[] { 0.5f, 0.25f, 1, 0.2f }, sliders.Take(4).Select(s => s.GetComponent<UISlider>().value));
		// Values 0.5, 0.25, 1 and 0.2 read as 127, 63, 255 and 51.
		Assert.Equal(new[] { "127", "63", "255", "51" }, sliders.Take(4).Select(Text));

		float[] values = { 0.4f, 0.5f, 0.6f, 0.7f, 0.8f };
		// All five sliders change, but only the handlers that are called reach the materials.
		for (int i = 0; i < 5; i++) sliders[i].GetComponent<UISlider>().value = values[i];
		sliders[0].RedColorSliderControl();
		sliders[1].GreenColorSliderControl();
		sliders[2].BlueColorSliderControl();
		// RGB reaches right slot 2 and left slot 1, and each slot keeps its own alpha, 0.2 or 1.
		Assert.Equal(new Color(0.4f, 0.5f, 0.6f, 0.2f), right[2].color);
		Assert.Equal(new Color(0.4f, 0.5f, 0.6f, 1), left[1].color);
		Assert.Equal((new Color(0.5f, 0.25f, 1, 0.2f), new Color(0.1f, 0.1f, 0.1f, 1)), (right[0].color, left[2].color));
		sliders[3].AlphaColorSliderControl();
		Assert.Equal(("178", 0.7f, 0.7f), (Text(sliders[3]), right[1].color.a, left[0].color.a));
		// ExtraAlpha 0.8 writes alpha to the same listed slots and labels as 204.
		sliders[4].ExtraAlphaColorSliderControl();
		Assert.Equal(("204", 0.8f, 0.8f), (Text(sliders[4]), right[2].color.a, left[1].color.a));

		// Selecting extra makes its object the current right part and shows its 0.6 alpha as 153
		// on the shared alpha slider.
		extra.SetExtraColorSlider();
		Assert.Equal(("Extra", "153"), (GameObject.FindGameObjectWithTag("NameLabel").GetComponent<UILabel>().text, Text(sliders[3])));
		Assert.Same(extra.R_Objs, AlphaControl.R_CurObjs);
	}

	[Fact]
	public void LineColorControlLoadsFromTheFirstChildAndChangesEveryChildOfEverySelectedPart()
	{
		var line = Obj("LungLine").AddComponent<LineColorControl>();
		line.NameLabelObject = Label("NameLabel", null).gameObject;
		var parts = new[] { Obj("Part1"), Obj("Part2") };
		// Two parts, each with two child segments of one material; every segment is expected to
		// change.
		Material[] mats = parts.SelectMany(p => Enumerable.Range(0, 2).Select(i => Mats(Obj("Seg" + i, p), 1, new Color(0.2f, 0.4f, 0.6f))[0])).ToArray();
		foreach (var m in mats) { m.SetColor("_SpecColor", new Color(1, 0.5f, 0)); m.SetFloat("_Shininess", 0.3f); }
		// Only the first three sliders are put in fields; the spec and shininess sliders exist
		// only under these names.
		string[] names = { "Red", "Green", "Blue", "08_SpecRed_r", "09_SpecGreen_g", "10_SpecBlue_b", "11_Shininess" };
		var sliders = names.Select(n => Slider<LineColorControl>(n)).ToArray();
		(line.RedColorSlider, line.GreenColorSlider, line.BlueColorSlider) = (sliders[0].gameObject, sliders[1].gameObject, sliders[2].gameObject);
		Play();

		sliders[0].RedColorSliderControl();
		Assert.Equal("", Text(sliders[0]));
		// A LinePart array holding only null selects nothing, so CurrentLineParts stays null.
		line.LinePart = new GameObject[] { null };
		line.SetColorSlider();
		Assert.Null(LineColorControl.CurrentLineParts);
		line.LinePart = parts;
		line.SetColorSlider();
		Assert.Equal("LungLine", line.NameLabelObject.GetComponent<UILabel>().text);
		// Values come from a segment's colour, _SpecColor and _Shininess; shininess shows as the
		// decimal 0.3, not on the 0 to 255 scale.
		Assert.Equal(new[] { 0.2f, 0.4f, 0.6f, 1, 0.5f, 0, 0.3f }, sliders.Select(s => s.GetComponent<UISlider>().value));
		Assert.Equal(new[] { "51", "102", "153", "255", "127", "0", "0.3" }, sliders.Select(Text));

		// Until its own handler runs, blue stays 0.6 and spec red and green stay 1 and 0.5.
		foreach (var s in sliders) s.GetComponent<UISlider>().value = 0.9f;
		sliders[0].RedColorSliderControl();
		sliders[1].GreenColorSliderControl();
		sliders[5].SpecBlueSliderControl();
		sliders[6].ShininessControl();
		Assert.All(mats, m => Assert.Equal((new Color(0.9f, 0.9f, 0.6f), new Color(1, 0.5f, 0.9f), 0.9f), (m.color, m.GetColor("_SpecColor"), m.GetFloat("_Shininess"))));
		sliders[2].BlueColorSliderControl();
		sliders[3].SpecRedSliderControl();
		sliders[4].SpecGreenSliderControl();
		Assert.All(mats, m => Assert.Equal((new Color(0.9f, 0.9f, 0.9f), new Color(0.9f, 0.9f, 0.9f)), (m.color, m.GetColor("_SpecColor"))));
		// Blue 0.9 gives 229.5, shown as 229.
		Assert.Equal(("229", "0.9"), (Text(sliders[2]), Text(sliders[6])));
	}

	[Fact]
	public void StartColoursAreSetFromTheInspectorExceptOnTheBodyAndKeptByBodyColorSet()
	{
		var part = Obj("Part");
		var body = Obj("Body", null, "Body");
		foreach (var g in new[] { part, body })
		{
			Mats(g, 2);
			var set = g.AddComponent<MultiPartsColorSet>();
			(set.RedValue, set.GreenValue, set.BlueValue, set.AlphaValue) = (255, 51, 0, 102);
		}
		Color[] start = Mats(Obj("Keep"), 3).Select(m => m.color).ToArray();
		// Keep is a sibling of part under Root; BodyColorSet is expected to record its three start
		// colours.
		var keep = part.transform.parent.Find("Keep").gameObject.AddComponent<BodyColorSet>();
		Play();
		Assert.All(part.GetComponent<Renderer>().materials, m => Assert.Equal(new Color(1, 0.2f, 0, 0.4f), m.color));
		Assert.Equal(new Color(0.01f, 0.5f, 0.5f, 1), body.GetComponent<Renderer>().materials[1].color);
		Assert.Equal(start, keep.BodyColor);
	}

	[Fact]
	public void FadeOutFadesEachPartInTurnAndLogsTheEnd()
	{
		var fade = Obj("Fader").AddComponent<InnerSetActive>();
		fade.Parts = new[] { Obj("Skin"), Obj("Muscle") };
		Material[] skin = Mats(fade.Parts[0], 2), muscle = Mats(fade.Parts[1], 1);
		// With 0.25 per step, skin's alpha goes 0.75, 0.5, 0.25, 0, then muscle's does the same
		// over the next four steps. Muscle's shader ends as Transparent/Diffuse, and END is
		// logged.
		fade.fadeSpeed = 0.25f;
		Play();
		GUI.Press("FADE OUT");
		(float, float)[] alphas = null;
		string log = Logged(() => alphas = Enumerable.Range(0, 9).Select(f => { EngineLoop.Step(); return (skin[1].color.a, muscle[0].color.a); }).ToArray());
		Assert.Equal(new[] { 0.75f, 0.5f, 0.25f, 0, 0, 0, 0, 0, 0 }, alphas.Select(a => a.Item1));
		Assert.Equal(new[] { 1, 1, 1, 1, 0.75f, 0.5f, 0.25f, 0, 0 }, alphas.Select(a => a.Item2));
		Assert.Same(Shader.Find("Transparent/Diffuse"), muscle[0].shader);
		Assert.Equal("END", log);
	}
}
