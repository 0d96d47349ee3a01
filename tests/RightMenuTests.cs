/*
 * Builds a shared scene for each fact: meridian, inner-effect and body objects tagged for lookup,
 * plus four body parts carrying 13, 12, 22 and 16 materials and a BodyColorSet each. These parts
 * are wired to every tab as HEAD_L, HEAD_R, TORSO_L and TORSO_R. The facts press main tabs, sub
 * buttons and their PC variants, then read back background sprite names, on/off child visibility,
 * label colours, the BtnOn flags and material colours. Sub buttons sit under a parent whose
 * deactivation checks that they reset to off.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The right side menu's tabs and sub buttons, and the body's dimming.</summary>
public class RightMenuTests : Host
{
	readonly GameObject meridian, innerEffect, effectChild, body;
	readonly GameObject[] parts;

	public RightMenuTests()
	{
		meridian = Obj("Meridian", null, "Meridian");
		innerEffect = Obj("InnerEffect", null, "InnerEffect");
		effectChild = Obj("Effect", innerEffect);
		body = Obj("Body", null, "Body");
		// Material counts per part; the last index of each (12, 11, 21, 15) is where the dimming
		// checks below look for three of the parts.
		int[] counts = { 13, 12, 22, 16 };
		parts = counts.Select((n, i) =>
		{
			var part = Obj("Part" + i, body);
			Mats(part, n);
			part.AddComponent<BodyColorSet>();
			return part;
		}).ToArray();
	}

	/// <summary>
	/// Every tab gets the children Background, on, off, Label and On. Lower-case on and upper-case
	/// On are separate children that the assertions read separately, and both start hidden.
	/// </summary>
	R_SideMenuTab Tab(string name, GameObject parent = null, string tag = null, bool pc = false)
	{
		var tab = Obj(name, parent, tag);
		Sprite("Background", tab);
		Sprite("on", tab).gameObject.SetActive(false);
		Sprite("off", tab);
		Label("Label", tab);
		Sprite("On", tab).gameObject.SetActive(false);
		var r = tab.AddComponent<R_SideMenuTab>();
		(r.HEAD_L, r.HEAD_R, r.TORSO_L, r.TORSO_R) = (parts[0], parts[1], parts[2], parts[3]);
		r.OnColor = Color.gray;
		return r;
	}

	static string Bg(Component c) { return c.transform.Find("Background").GetComponent<UISprite>().spriteName; }
	static bool Shown(Component c, string child) { return c.transform.Find(child).gameObject.activeSelf; }
	static Color LabelColor(Component c) { return c.transform.Find("Label").GetComponent<UILabel>().color; }

	[Fact]
	public void MainTabOpensOnePanelSubButtonDimsTheBodyAndBodyColorOnRestoresIt()
	{
		var tab1 = Tab("01_Tab");
		var tab2 = Tab("02_Tab");
		(tab1.SpriteImageName, tab1.SpriteOffImageName) = ("tab01_on_", "tab01_off_");
		(tab2.SpriteImageName, tab2.SpriteOffImageName) = ("tab02_on_", "tab02_off_");
		tab1.MenuTabs = new[] { tab2.gameObject };
		tab2.MenuTabs = new[] { tab1.gameObject };
		tab1.LinkedMenuTab = Obj("Panel1");
		tab2.LinkedMenuTab = Obj("Panel2");
		tab1.LinkedMenuTab.SetActive(false);
		tab2.LinkedMenuTab.SetActive(false);
		tab1.ContentPopupFrames = Sprite("Frames", null).gameObject;
		tab1.AllBack = Obj("AllBack");
		tab1.ContentFrame = Obj("ContentFrame");
		tab1.OriginFrame = Obj("OriginFrame");
		var colliders = new[] { tab1.AllBack, tab1.ContentFrame, tab1.OriginFrame }.Select(g => g.AddComponent<BoxCollider>()).ToArray();
		var texts = new[] { Obj("Text", null, "TextContent"), Obj("Origin", null, "OriginTextPanel") };
		var group = Obj("KyungRak");
		var sub1 = Tab("Sub1", group, "R_SubTab");
		var sub2 = Tab("Sub2", group, "R_SubTab");
		sub1.SubMenu = sub2.SubMenu = true;
		var late = Obj("LatePanel");
		Tab("LateTab", late);
		late.SetActive(false);
		Play();
		// The third part's colours before any press, compared again after BodyColorOn.
		Color[] start = parts[2].GetComponent<Renderer>().materials.Select(m => m.color).ToArray();

		// MultiTabMenu hides the Meridian-tagged object. The late panel is then shown and stepped
		// once, so its tab has run before MainTapMenu.
		tab1.MultiTabMenu();
		Assert.False(meridian.activeSelf);
		innerEffect.SetActive(false);
		late.SetActive(true);
		EngineLoop.Step();
		// Pressing tab1 hides the TextContent and OriginTextPanel objects and appends eng to the
		// on/off sprite names. It opens only its own panel, shows meridian and the inner effect
		// again, disables the three colliders and turns the frames sprite clear.
		tab1.MainTapMenu();
		Assert.All(texts, t => Assert.False(t.activeSelf));
		Assert.Equal(("tab01_on_eng", "tab02_off_eng"), (Bg(tab1), Bg(tab2)));
		Assert.True(tab1.LinkedMenuTab.activeSelf);
		Assert.True(meridian.activeSelf && innerEffect.activeSelf);
		Assert.All(colliders, c => Assert.False(c.enabled));
		Assert.Equal(Color.clear, tab1.ContentPopupFrames.GetComponent<UISprite>().color);
		// tab2 takes over because each tab lists the other in MenuTabs: tab2's sprite turns on,
		// tab1's turns off and tab1's panel closes.
		tab2.MainTapMenu();
		Assert.Equal(("tab01_off_eng", "tab02_on_eng"), (Bg(tab1), Bg(tab2)));
		Assert.False(tab1.LinkedMenuTab.activeSelf);
		Assert.True(tab2.LinkedMenuTab.activeSelf);

		// sub2 is marked on first, so sub1's press must be the thing that turns it off.
		sub2.BtnOn = true;
		sub1.SubBtnMenu();
		Assert.Equal((true, false), (sub1.BtnOn, sub2.BtnOn));
		Assert.Equal(("KyurngRack_on_full", true, false), (Bg(sub1), Shown(sub1, "on"), Shown(sub1, "off")));
		Assert.Equal(("KyurngRack_off_full", false, true), (Bg(sub2), Shown(sub2, "on"), Shown(sub2, "off")));
		// After a sub button press the body is dimmed. The first part's materials 2 and 4 get
		// their own values, and the last material of each of the other three parts gets
		// (90,90,90,90). The third part's material 0 is left untouched.
		Assert.Equal((Color)new Color32(191, 191, 191, 90), parts[0].GetComponent<Renderer>().materials[2].color);
		Assert.Equal((Color)new Color32(0, 0, 0, 255), parts[0].GetComponent<Renderer>().materials[4].color);
		Assert.Equal((Color)new Color32(90, 90, 90, 90), parts[1].GetComponent<Renderer>().materials[11].color);
		Assert.Equal((Color)new Color32(90, 90, 90, 90), parts[2].GetComponent<Renderer>().materials[21].color);
		Assert.Equal((Color)new Color32(90, 90, 90, 90), parts[3].GetComponent<Renderer>().materials[15].color);
		Assert.Equal(start[0], parts[2].GetComponent<Renderer>().materials[0].color);

		// BodyColorOn hides the InnerEffect child and restores every colour of the third part.
		tab1.BodyColorOn();
		Assert.False(effectChild.activeSelf);
		Assert.Equal(start, parts[2].GetComponent<Renderer>().materials.Select(m => m.color));
	}

	[Fact]
	public void MultiTabKeepsItsSpriteASecondSubPressDoesNothingAndHiddenSubButtonsTurnOff()
	{
		var multi = Tab("04_multi_Tab");
		multi.SpriteImageName = "multi_on";
		multi.MenuTabs = new GameObject[0];
		multi.LinkedMenuTab = Obj("MultiPanel");
		var group = Obj("KyungRak");
		var sub = Tab("Sub1", group, "R_SubTab");
		sub.SubMenu = true;
		Play();

		// A tab named with multi keeps its sprite name with no language suffix, and its panel
		// stays open on a second press.
		multi.MainTapMenu();
		multi.MainTapMenu();
		Assert.Equal("multi_on", Bg(multi));
		Assert.True(multi.LinkedMenuTab.activeSelf);

		sub.SubBtnMenu();
		// The background is renamed by hand, so a second SubBtnMenu on an already-on button can be
		// seen to write nothing.
		sub.transform.Find("Background").GetComponent<UISprite>().spriteName = "pressed";
		sub.SubBtnMenu();
		Assert.Equal("pressed", Bg(sub));

		// Deactivating the group turns the sub button back to the off sprite, with off shown, on
		// hidden and BtnOn false.
		group.SetActive(false);
		Assert.Equal(("KyurngRack_off_full", false, true, false), (Bg(sub), Shown(sub, "on"), Shown(sub, "off"), sub.BtnOn));
	}

	[Fact]
	public void PcSubButtonLightsItselfAndItsMainTabAndUnlightsTheRest()
	{
		var main = Tab("MainTab", null, "R_side_img");
		var mainPC = Tab("MainTab2", null, "R_side_img");
		var group = Obj("KHGroup", null, "KHBtns");
		var sub1 = Tab("Sub1", group);
		var sub2 = Tab("Sub2", group);
		sub1.LinkedMenuTab = sub2.LinkedMenuTab = main.gameObject;
		sub1.SubMenuPC = sub2.SubMenuPC = true;
		mainPC.MenuTabs = new[] { main.gameObject };
		mainPC.LinkedMenuTab = Obj("Panel");
		Play();

		// sub2 is pressed first and then forced on, so sub1's press must clear it.
		sub2.SubBtnMenuPC();
		sub2.BtnOn = true;
		sub1.SubBtnMenuPC();
		Assert.Equal((true, false), (sub1.BtnOn, sub2.BtnOn));
		Assert.Equal((Color.white, true), (LabelColor(sub1), Shown(sub1, "On")));
		Assert.Equal((Color.black, false), (LabelColor(sub2), Shown(sub2, "On")));
		// The main tab that sub1 links to lights up white with On shown. mainPC stays gray with On
		// hidden, and the fourth part's material 1 is dimmed.
		Assert.Equal((Color.white, true), (LabelColor(main), Shown(main, "On")));
		Assert.Equal((Color.gray, false), (LabelColor(mainPC), Shown(mainPC, "On")));
		Assert.Equal((Color)new Color32(90, 90, 90, 90), parts[3].GetComponent<Renderer>().materials[1].color);

		// MainTapMenuPC lights mainPC and puts main, listed in its MenuTabs, back to gray.
		mainPC.MainTapMenuPC();
		Assert.Equal((Color.white, true), (LabelColor(mainPC), Shown(mainPC, "On")));
		Assert.Equal((Color.gray, false), (LabelColor(main), Shown(main, "On")));

		group.SetActive(false);
		Assert.Equal((Color.black, false, false), (LabelColor(sub1), Shown(sub1, "On"), sub1.BtnOn));
	}
}
