/*
 * Checks the left side menu's L_SideMenu buttons: toggles that flip a sprite and a static value,
 * pausing of iTween motion, language selection and text level. Language and level changes write
 * statics such as LanguageSet, ContentLanguage and TextLevel, and refill the red labels of lines
 * up to TextFlow.CurrentTextObj. For that reason the line helper sets CurrentTextObj before Play.
 * PC buttons change the UISprite or colour on the button itself; the others change the sprite of
 * the Background child.
 */
using UnityEngine;
using Xunit;

/// <summary>The left side menu's toggles, language and text level.</summary>
public class SideMenuTests : Host
{
	/// <summary>
	/// The Background child carries the sprite the non-PC paths read. The UISprite on the button
	/// itself is what the PC paths and pause change.
	/// </summary>
	L_SideMenu Menu(string name, bool pc = false, string sprite = "")
	{
		var btn = Obj(name);
		Sprite("Background", btn, sprite);
		btn.AddComponent<UISprite>();
		var menu = btn.AddComponent<L_SideMenu>();
		menu.PC_UI = pc;
		return menu;
	}

	static string Bg(L_SideMenu m) { return m.transform.Find("Background").GetComponent<UISprite>().spriteName; }

	[Fact]
	public void TogglesFlipTheirFlagSpriteLockRulerAndTransparency()
	{
		var lockBtn = Menu("Lock");
		var lockPC = Menu("LockPC", true);
		var down = Menu("Down");
		var ruler = Menu("Ruler");
		ruler.Ruller = Obj("Ruller");
		ruler.Ruller.SetActive(false);
		var clear = Menu("Transparency");
		clear.Head_L = Obj("Head_L");
		clear.Torso_L = Obj("Torso_L");
		clear.LegArm_L = Obj("LegArm_L");
		Material[] head = Mats(clear.Head_L, 5), torso = Mats(clear.Torso_L, 2), legs = Mats(clear.LegArm_L, 1);
		Play();

		// TouchLimit toggles between unlock_1 with lock speed 0 and lock_1 with 1. TouchLimitPC
		// does the same with touch_Lock and touch_pc on the button's own sprite.
		lockBtn.TouchLimit();
		Assert.Equal(("unlock_1", 0f), (Bg(lockBtn), TouchControl._LockSpeed));
		lockBtn.TouchLimit();
		Assert.Equal(("lock_1", 1f), (Bg(lockBtn), TouchControl._LockSpeed));
		lockPC.TouchLimitPC();
		Assert.Equal(("touch_Lock", 0f), (lockPC.GetComponent<UISprite>().spriteName, TouchControl._LockSpeed));
		lockPC.TouchLimitPC();
		Assert.Equal(("touch_pc", 1f), (lockPC.GetComponent<UISprite>().spriteName, TouchControl._LockSpeed));
		down.DownBtnImgChange();
		Assert.Equal("down_on", Bg(down));
		down.DownBtnImgChange();
		Assert.Equal("down_off", Bg(down));
		ruler.RullerSet();
		Assert.True(ruler.Ruller.activeSelf);
		ruler.RullerSet();
		Assert.False(ruler.Ruller.activeSelf);

		// The first press gives the listed head, torso and leg materials the legacy transparent
		// diffuse shader.
		clear.transparency();
		Shader transparent = Shader.Find("Legacy Shaders/Transparent/Diffuse");
		Assert.Equal("transparency_on", Bg(clear));
		Assert.All(new[] { head[0], head[4], torso[1], legs[0] }, m => Assert.Same(transparent, m.shader));
		// The second press restores them: head[0] and legs[0] return to Custom/2SideBumpMap,
		// head[1] to Diffuse, and head[4]'s colour to (0,0,0,90).
		clear.transparency();
		Assert.Equal("transparency_off", Bg(clear));
		Assert.Equal("Custom/2SideBumpMap", head[0].shader.name);
		Assert.Equal("Diffuse", head[1].shader.name);
		Assert.Equal("Custom/2SideBumpMap", legs[0].shader.name);
		Assert.Equal((Color)new Color32(0, 0, 0, 90), head[4].color);

		// With PC_UI set, the toggle greys the button and then returns it to white.
		clear.PC_UI = true;
		clear.transparency();
		Assert.Equal(Color.gray, clear.GetComponent<UISprite>().color);
		clear.transparency();
		Assert.Equal(Color.white, clear.GetComponent<UISprite>().color);
	}

	[Fact]
	public void PauseStopsEveryRunningTweenAndResumeLetsItGoOnButPauseTextOnlyPauses()
	{
		var pause = Menu("Pause");
		var mover = Obj("Mover");
		Play();
		// The one-second move must be under way after five steps, so that a frozen x means
		// something.
		iTween.MoveTo(mover, iTween.Hash("position", new Vector3(100, 0, 0), "time", 1f));
		EngineLoop.Step(5);
		float x = mover.transform.position.x;
		Assert.True(x > 0);
		// PasueFlow pauses, showing pause_on and keeping x unchanged over five steps; a second
		// press resumes the motion.
		pause.PasueFlow();
		EngineLoop.Step(5);
		Assert.Equal(("pause_on", x), (pause.GetComponent<UISprite>().spriteName, mover.transform.position.x));
		pause.PasueFlow();
		EngineLoop.Step(5);
		Assert.Equal("pause_off", pause.GetComponent<UISprite>().spriteName);
		Assert.True(mover.transform.position.x > x);

		// PasueFlowText does not toggle: pressed twice, it still leaves everything paused with
		// pause_on.
		pause.PasueFlowText();
		pause.PasueFlowText();
		x = mover.transform.position.x;
		EngineLoop.Step(5);
		Assert.Equal(("pause_on", x), (pause.GetComponent<UISprite>().spriteName, mover.transform.position.x));
	}

	/// <summary>Text lines "a_b_text_1" and "a_b_text_2" under "Line03"; the second is current.</summary>
	TextFlow[] PassedLines()
	{
		var camera = Obj("DragCamera").AddComponent<UIDraggableCamera>();
		var lines = new TextFlow[2];
		var row = Obj("Line03", Obj("Content"));
		for (int i = 0; i < 2; i++)
		{
			// Black widths 300 and 301 tell the two lines apart when their red widths are read.
			var text = Obj("a_b_text_" + (i + 1), row);
			text.AddComponent<UIDragCamera>().draggableCamera = camera;
			Label("Black", text).width = 300 + i;
			Label("Red", text).width = 0;
			lines[i] = text.AddComponent<TextFlow>();
		}
		// Marks the second line as current, so both lines count as passed.
		TextFlow.CurrentTextObj = lines[1].gameObject;
		return lines;
	}

	static int Red(TextFlow t) { return t.transform.Find("Red").GetComponent<UILabel>().width; }

	L_SideMenu LanguageButton(string lang, bool pc)
	{
		// The button's Background starts as lang_off, and the two other language buttons start as
		// x_on and y_off.
		var menu = Menu(lang + "Btn", pc, lang + "_off");
		menu.SelectLanguage = lang;
		menu.AnotherLangBtn1 = Sprite("Other1", null, "x_on").gameObject;
		menu.AnotherLangBtn2 = Sprite("Other2", null, "y_off").gameObject;
		menu.NameTag1 = Obj("NameTag1");
		menu.NameTag1.SetActive(false);
		menu.NameTag2 = Obj("NameTag2");
		menu.NameTag3 = Obj("NameTag3");
		var labels = Obj("Labels");
		menu.KorBlack = Label("KorBlack", labels);
		menu.KorRed = Label("KorRed", labels);
		menu.EngBlack = Label("EngBlack", labels);
		menu.EngRed = Label("EngRed", labels);
		menu.OnColor = Color.red;
		menu.OffColor = Color.black;
		return menu;
	}

	GameObject Titled(string name, string tag, GameObject parent = null)
	{
		var btn = Obj(name, parent, tag);
		btn.AddComponent<UISprite>().spriteName = "tab_01_img_eng";
		var label = Obj("Label", btn);
		label.AddComponent<UILabel>();
		var t = label.AddComponent<TitleLanguage>();
		(t.Eng, t.Kor, t.Chn) = ("Lung", "폐", "肺");
		return btn;
	}

	static string Text(GameObject btn) { return btn.transform.Find("Label").GetComponent<UILabel>().text; }

	/// <summary>
	/// chn selects the Chn title, but the content language falls back to eng. Off PC, the labels
	/// stay empty and sprite suffixes change instead.
	/// </summary>
	[Theory]
	[InlineData("kor", true, "폐", "kor")]
	[InlineData("eng", true, "Lung", "eng")]
	[InlineData("chn", true, "肺", "eng")]
	[InlineData("kor", false, "", "kor")]
	[InlineData("eng", false, "", "eng")]
	[InlineData("chn", false, "", "eng")]
	public void NameTagSetSwitchesLanguageLabelsSpritesAndFillsPassedLines(string lang, bool pc, string title, string content)
	{
		var menu = LanguageButton(lang, pc);
		var grid = Obj("Grid", Obj("SubTab"));
		menu.R_SubTabs = new[] { grid.transform.parent.gameObject };
		var sub = Titled("Sub1", null, grid);
		Sprite("off", sub, "kh_01_off_eng");
		Sprite("on", sub, "kh_01_on_eng");
		var side = Titled("Side", "R_side_img");
		var multi = Titled("Multi", "MultiBtn");
		var multiImg = Sprite("MultiImg", null, "m_lung_01_on_eng", "MultiBtnImg");
		var subtitle = Obj("SubTitle");
		subtitle.AddComponent<UILabel>();
		var st = subtitle.AddComponent<TitleLanguage>();
		(st.Eng, st.Kor, st.Chn) = ("Lung", "폐", "肺");
		var subtitleImg = Sprite("SubtitleImg", null, "title_lung_a_eng", "Subtitle");
		var sprite = Sprite("SubTitie", null, "sub_title_a_eng");
		sprite.gameObject.SetActive(false);
		sprite.gameObject.AddComponent<SubTitie>();
		TextFlow[] lines = PassedLines();
		Play();

		// NameTagSet turns its own sprite to lang_on and both other buttons to _off.
		menu.NameTagSet();
		Assert.Equal((lang, content), (L_SideMenu.LanguageSet, L_SideMenu.ContentLanguage));
		Assert.Equal((lang + "_on", "x_off", "y_off"), (Bg(menu), menu.AnotherLangBtn1.GetComponent<UISprite>().spriteName, menu.AnotherLangBtn2.GetComponent<UISprite>().spriteName));
		if (pc)
		{
			// On PC each title label takes the chosen language's string, and the multi image keeps
			// its eng sprite.
			Assert.Equal(new[] { title, title, title }, new[] { Text(sub), Text(side), Text(multi) });
			string[] t = { "Lung", "폐", "肺" };
			int i = lang == "eng" ? 0 : lang == "kor" ? 1 : 2;
			// The subtitle lists the chosen title first, then the other two: eng gives Eng ( Kor ,
			// Chn ), kor gives Kor ( Eng , Chn ), and chn gives Chn ( Eng , Kor ).
			Assert.Equal(t[i] + " ( " + t[i == 0 ? 1 : 0] + " , " + t[i == 2 ? 1 : 2] + " ) ", subtitle.GetComponent<UILabel>().text);
			Assert.Equal("m_lung_01_on_eng", multiImg.spriteName);
		}
		else
		{
			// Off PC, the _eng suffix of the off, on, side and multi sprites is replaced by the
			// chosen language, and the multi label stays empty.
			Assert.Equal("kh_01_off_" + lang, sub.transform.Find("off").GetComponent<UISprite>().spriteName);
			Assert.Equal("kh_01_on_" + lang, sub.transform.Find("on").GetComponent<UISprite>().spriteName);
			Assert.Equal("tab_01_img_" + lang, side.GetComponent<UISprite>().spriteName);
			Assert.Equal("m_lung_01_on_" + lang, multiImg.spriteName);
			Assert.Equal("", Text(multi));
		}
		Assert.Equal("title_lung_a_" + lang, subtitleImg.spriteName);
		bool kor = lang == "kor";
		// The Kor labels are shown only for kor, while eng and chn both show the Eng labels.
		// Hidden labels become clear, black labels use OffColor and red labels use OnColor.
		Assert.Equal(kor ? Color.black : Color.clear, menu.KorBlack.color);
		Assert.Equal(kor ? Color.red : Color.clear, menu.KorRed.color);
		Assert.Equal(kor ? Color.clear : Color.black, menu.EngBlack.color);
		Assert.Equal(kor ? Color.clear : Color.red, menu.EngRed.color);
		Assert.Equal((true, false, false), (menu.NameTag1.activeSelf, menu.NameTag2.activeSelf, menu.NameTag3.activeSelf));
		// Each passed line's red label is widened to its black width, and ConLineNum becomes 3
		// from the row name Line03.
		Assert.Equal((300, 301), (Red(lines[0]), Red(lines[1])));
		Assert.Equal(3f, TextFlow.ConLineNum);

		// The SubTitie sprite was hidden during the change; enabling it afterwards picks up the
		// language suffix.
		sprite.gameObject.SetActive(true);
		Assert.Equal("sub_title_a_" + lang, sprite.spriteName);
	}

	[Fact]
	public void LevelChangeFlipsTheLevelAndRefillsPassedLinesOnlyWhileTheMultiWindowIsClosed()
	{
		var menu = LanguageButton("eng", false);
		menu.MultiTapWidow = Obj("MultiTapWindow");
		menu.MultiTapWidow.SetActive(false);
		TextFlow[] lines = PassedLines();
		Play();

		// With the multi window closed, LevelChange switches to expert, refills the passed lines
		// and keeps the Eng red label red.
		menu.LevelChange();
		Assert.Equal(("expert", "text_expert"), (L_SideMenu.TextLevel, Bg(menu)));
		Assert.Equal(300, Red(lines[0]));
		Assert.Equal(Color.red, menu.EngRed.color);

		// The red width is cleared and the window opened, so the switch back to normal must leave
		// the width at 0.
		lines[0].transform.Find("Red").GetComponent<UILabel>().width = 0;
		menu.MultiTapWidow.SetActive(true);
		menu.LevelChange();
		Assert.Equal(("normal", "text_ordinary"), (L_SideMenu.TextLevel, Bg(menu)));
		Assert.Equal(0, Red(lines[0]));
	}
}
