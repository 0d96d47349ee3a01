/*
 * A select-all button, a group title and two meridian buttons are built and wired to each other
 * before Play. Each has a back sprite, a "name" sprite, a label with TitleLanguage texts and a
 * hidden On child. The tests select meridians one at a time, by the title, or by select-all and
 * clear-all. The mobile look is checked by sprite names ending in _on or _off, the PC look by the
 * On child and label colour. meridian1 starts hidden and meridian2 shown.
 */
using UnityEngine;
using Xunit;

/// <summary>Picking meridians in the multi menu, in the mobile (sprite) and PC (label) looks.</summary>
public class MultiMenuTests : Host
{
	MultiTabMenu all, title, m1, m2;
	GameObject meridian1, meridian2;

	MultiTabMenu Button(string name, GameObject parent, string nameSprite, bool pc, string tag = "MultiBtn")
	{
		var btn = Obj(name, parent, tag);
		// Every back sprite starts as M_back_off; Play changes some of them to match the
		// meridians.
		btn.AddComponent<UISprite>().spriteName = "M_back_off";
		Sprite("name", btn, nameSprite);
		Label("Label", btn);
		var t = btn.transform.Find("Label").gameObject.AddComponent<TitleLanguage>();
		(t.Eng, t.Kor, t.Chn) = (name + " eng", name + " kor", name + " chn");
		Obj("On", btn).SetActive(false);
		var m = btn.AddComponent<MultiTabMenu>();
		m.PC_UI = pc;
		return m;
	}

	void Build(bool pc)
	{
		// SelectAll is left untagged, while the others are tagged MultiBtn.
		all = Button("SelectAll", null, "selectall_off", pc, null);
		title = Button("LungTitle", null, "m_lung_title_off_eng", pc);
		var group = Obj("LungGroup");
		m1 = Button("Lung1", group, "m_lung_01_off_eng", pc);
		m2 = Button("Lung2", group, "m_lung_02_off_eng", pc);
		meridian1 = Obj("Meridian1");
		meridian1.SetActive(false);
		meridian2 = Obj("Meridian2");
		(m1.ActiveMeridians, m2.ActiveMeridians) = (meridian1, meridian2);
		title.TitleBtnCheck = true;
		title.SelectMeridians = new[] { m1.gameObject, m2.gameObject };
		// Only the title has TitleBtnCheck and a list of members, but all four buttons share
		// TitleBtn, MeridianGroups and SelectAllBtn.
		foreach (var m in new[] { m1, m2, title, all })
			(m.TitleBtn, m.MeridianGroups, m.SelectAllBtn) = (title.gameObject, new[] { title.gameObject }, all.gameObject);
		Play();
	}

	static string Back(Component c) { return c.GetComponent<UISprite>().spriteName; }
	static string Name(Component c) { return c.transform.Find("name").GetComponent<UISprite>().spriteName; }
	static bool On(Component c) { return c.transform.Find("On").gameObject.activeSelf; }
	static UILabel Label(Component c) { return c.transform.Find("Label").GetComponent<UILabel>(); }

	[Fact]
	public void SingleMeridiansShowWithTheirLookAndTheGroupAndSelectAllFollowTheirMembers()
	{
		Build(false);
		Assert.Equal(("M_back_off", "m_lung_01_off_eng", false), (Back(m1), Name(m1), m1.SelectedCheck));
		// Only m2 is on after Play. Its back sprite drops the _eng suffix (m_lung_02_on), while
		// its name sprite keeps it.
		Assert.Equal(("m_lung_02_on", "m_lung_02_on_eng", true), (Back(m2), Name(m2), m2.SelectedCheck));
		Assert.Equal(("m_lung_title_off", "m_lung_title_off_eng"), (Back(title), Name(title)));

		// In these tests a selection is made by ActiveImageChange followed by FindActiveMeridian.
		m1.ActiveImageChange();
		m1.FindActiveMeridian();
		Assert.True(meridian1.activeSelf);
		Assert.Equal(("m_lung_01_on", "m_lung_01_on_eng"), (Back(m1), Name(m1)));
		// Once both members are on, the title and select-all turn on; with one of two, both stay
		// off.
		Assert.Equal(("m_lung_title_on", "m_lung_title_on_eng", true), (Back(title), Name(title), title.SelectedCheck));
		Assert.Equal(("selectback_on", "selectall_on", true), (Back(all), Name(all), all.SelectedCheck));

		m2.ActiveImageChange();
		m2.FindActiveMeridian();
		Assert.False(meridian2.activeSelf);
		// When m2 goes off, the title's back returns to M_back_off, not m_lung_title_off, and
		// select-all turns off.
		Assert.Equal(("M_back_off", "m_lung_02_off_eng"), (Back(m2), Name(m2)));
		Assert.Equal(("M_back_off", "m_lung_title_off_eng", false), (Back(title), Name(title), title.SelectedCheck));
		Assert.Equal(("selectback_off", "selectall_off", false), (Back(all), Name(all), all.SelectedCheck));
	}

	[Fact]
	public void GroupTitleSelectAllAndClearAllReachTheirButtonsAndTheArrowsFlip()
	{
		Build(false);
		// SelectMeridiansBtn switches the whole group: the first call selects both members, the
		// second clears both and hides both meridians.
		title.SelectMeridiansBtn();
		Assert.True(meridian1.activeSelf && m1.SelectedCheck && m2.SelectedCheck);
		Assert.Equal(("m_lung_01_on", "m_lung_title_on_eng"), (Back(m1), Name(title)));
		Assert.Equal("selectall_on", Name(all));
		title.SelectMeridiansBtn();
		Assert.False(meridian1.activeSelf || meridian2.activeSelf || m2.SelectedCheck);
		Assert.Equal(("M_back_off", "m_lung_02_off_eng", "M_back_off"), (Back(m2), Name(m2), Back(title)));
		Assert.Equal("selectall_off", Name(all));

		all.SelectAll();
		Assert.True(meridian1.activeSelf && meridian2.activeSelf && title.SelectedCheck && all.SelectedCheck);
		Assert.Equal(("m_lung_02_on", "m_lung_title_on_eng", "selectback_on"), (Back(m2), Name(title), Back(all)));
		all.ClearAll();
		Assert.False(meridian1.activeSelf || meridian2.activeSelf || m1.SelectedCheck || all.SelectedCheck);
		Assert.Equal(("M_back_off", "m_lung_title_off_eng", "selectall_off"), (Back(m1), Name(title), Name(all)));

		// TabUp hides ArrowUp and Subtitle and TabDown shows them; each TapDownPC flips the
		// object's z rotation between 180 and 0.
		var arrow = Obj("Up");
		var menu = arrow.AddComponent<MultiTabMenu>();
		menu.ArrowUp = Obj("Arrow");
		menu.Subtitle = Obj("Subtitle");
		menu.TabUp();
		Assert.False(menu.ArrowUp.activeSelf || menu.Subtitle.activeSelf);
		menu.TabDown();
		Assert.True(menu.ArrowUp.activeSelf && menu.Subtitle.activeSelf);
		menu.TapDownPC();
		Near(180f, arrow.transform.eulerAngles.z);
		menu.TapDownPC();
		Near(0f, arrow.transform.eulerAngles.z);
	}

	[Fact]
	public void PcLookLightsLabelsInTheCurrentLanguage()
	{
		// Set before Build, so the labels show Korean from the start.
		L_SideMenu.LanguageSet = "kor";
		Build(true);
		Assert.False(On(m2));
		// In the PC look m2 is not lit after Play, even though meridian2 is shown: On is hidden
		// and the label black.
		Assert.Equal(Color.black, Label(m2).color);

		m1.ActiveImageChange();
		m1.FindActiveMeridian();
		Assert.True(meridian1.activeSelf && On(m1) && m1.SelectedCheck);
		Assert.Equal((Color.white, "Lung1 kor"), (Label(m1).color, Label(m1).text));
		Assert.False(On(title));
		Assert.Equal("LungTitle kor", Label(title).text);

		// Setting SelectedCheck directly and then calling FindActiveMeridian lights the title once
		// both members are selected.
		m2.SelectedCheck = true;
		m2.FindActiveMeridian();
		Assert.True(On(title) && title.SelectedCheck);
		Assert.Equal(Color.white, Label(title).color);

		title.SelectMeridiansBtn();
		Assert.False(On(title) || On(m1) || On(m2) || meridian1.activeSelf || meridian2.activeSelf);
		Assert.Equal((Color.black, "Lung2 kor"), (Label(m2).color, Label(m2).text));
		title.SelectMeridiansBtn();
		Assert.True(On(m1) && On(m2) && meridian2.activeSelf && m1.SelectedCheck);

		m1.ActiveImageChange();
		Assert.False(meridian1.activeSelf || On(m1) || m1.SelectedCheck);
		// After m2's object is switched off and on, one ActiveImageChange leaves it selected,
		// where the same call just cleared m1.
		m2.gameObject.SetActive(false);
		m2.gameObject.SetActive(true);
		m2.ActiveImageChange();
		Assert.True(meridian2.activeSelf && On(m2) && m2.SelectedCheck);
	}
}
