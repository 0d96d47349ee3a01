/*
 * Drives the popup components through Play and direct button calls, then checks what they leave
 * behind: sprite names, target heights, active flags, and the requests recorded on Application
 * (QuitAsked, OpenedURLs). Each fact builds its own objects, so the facts can run in any order.
 */
using UnityEngine;
using Xunit;

/// <summary>The info popup's size, the quit and full-version popups, help, and the content scroll.</summary>
public class PopupTests : Host
{
	[Fact]
	public void PopupSizeSetTogglesTheButtonSpriteAndTheTargetHeight()
	{
		var popup = Obj("Popup").AddComponent<PopupControl>();
		popup.ExpertEngPostionY = -870;
		popup.BtnImg = Sprite("SizeBtn", null).gameObject;
		popup.ToPosition = Obj("Target").transform;
		Play();
		// Play copies ExpertEngPostionY into both the instance FullPostionY and the static
		// _fullPosY, so -870 appears twice.
		Assert.Equal((-870f, -870f), (popup.FullPostionY, PopupControl._fullPosY));

		// The first press switches to the small sprite and moves the target to y -912 with
		// FullSize true. The second press returns to Size_full, -400 and false, so the method
		// toggles between two states.
		popup.PopupSizeSet();
		Assert.Equal(("Size_small", -912f, true), (popup.BtnImg.GetComponent<UISprite>().spriteName, popup.ToPosition.localPosition.y, popup.FullSize));
		popup.PopupSizeSet();
		Assert.Equal(("Size_full", -400f, false), (popup.BtnImg.GetComponent<UISprite>().spriteName, popup.ToPosition.localPosition.y, popup.FullSize));
	}

	[Fact]
	public void EscapeOpensTheQuitPopupAndTheButtonsQuitCloseAndOpenTheStore()
	{
		var quitPopup = Obj("QuitPopup");
		quitPopup.SetActive(false);
		var fullPopup = Obj("FullPopup");
		var quit = Obj("QuitBtn", quitPopup).AddComponent<QuitBtn>();
		var keys = Obj("Keys").AddComponent<QuitBtn>();
		(keys.QuitPopup, keys.FullLinkPopup) = (quitPopup, fullPopup);
		var link = Obj("FullBtn", fullPopup).AddComponent<FullLink>();
		(link.FullPopup, link.QuitPopup) = (fullPopup, quitPopup);
		Play();

		// One step after Escape, the QuitBtn on Keys shows the quit popup and hides the
		// full-version popup, which started out active.
		Input.PressKey(KeyCode.Escape);
		EngineLoop.Step();
		Assert.True(quitPopup.activeSelf);
		Assert.False(fullPopup.activeSelf);
		quit.QuitAppOn();
		Assert.True(Application.QuitAsked);
		quit.QuitPopipOff();
		Assert.False(quitPopup.activeSelf);

		// FullLink reopens the full-version popup, and GoStore must record exactly one URL.
		link.PopupFullLink();
		Assert.True(fullPopup.activeSelf);
		link.GoStore();
		Assert.Single(Application.OpenedURLs);
		link.QuitPopipOff();
		Assert.False(fullPopup.activeSelf);
	}

	[Fact]
	public void HelpButtonsShowAndHideAndTheHomePageOpens()
	{
		var help = Obj("Help").AddComponent<HelpScript>();
		help.HelpBtns = new[] { Obj("Help1"), Obj("Help2") };
		foreach (var b in help.HelpBtns) b.SetActive(false);
		Play();
		// HelpWindowActive and HelpWindowOff switch every entry of HelpBtns together, and
		// HomePageLink records one URL.
		help.HelpWindowActive();
		Assert.All(help.HelpBtns, b => Assert.True(b.activeSelf));
		help.HelpWindowOff();
		Assert.All(help.HelpBtns, b => Assert.False(b.activeSelf));
		help.HomePageLink();
		Assert.Single(Application.OpenedURLs);
	}

	[Fact]
	public void ContentPanelResetPutsThePanelAndItsClipCentreBack()
	{
		var panel = Obj("ContentPanel");
		panel.transform.localPosition = new Vector3(5, 400, 7);
		panel.AddComponent<UIPanel>().clipRange = new Vector4(1, -400, 300, 600);
		panel.AddComponent<ContentPanelReset>();
		Play();
		// Starting from y 400 with clip centre y -400, Play leaves y 144 and clip y -144. The x, z
		// and clip size stay unchanged, and position plus clip offset still sums to zero.
		Assert.Equal(new Vector3(5, 144, 7), panel.transform.localPosition);
		Assert.Equal(new Vector4(1, -144, 300, 600), panel.GetComponent<UIPanel>().clipRange);
	}
}
