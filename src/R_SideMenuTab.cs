/*
 * A side-menu tab component for a UI built from UISprite and UILabel: clicks on main tabs and
 * sub-buttons, in mobile and PC variants, swap sprites or label colours across the whole tab
 * group, open a linked panel, and re-show the meridian and inner-effect objects. Sub-button
 * handlers also dim fixed material slots on the four body parts, and BodyColorOn restores them
 * from each part's BodyColorSet. The static fields are shared by every tab: PreviousMenuTab tracks
 * the open panel, and the tagged object arrays are filled once in Start. InnerEffMenu and
 * MultiTabMenu loop over those arrays, so they need some tab's Start to have run first.
 */
using UnityEngine;

public class R_SideMenuTab : MonoBehaviour {
	
	/// <summary>
	/// Base sprite name for this tab's selected look; MainTapSpriteChange decides whether the
	/// language set is appended.
	/// </summary>
	public string SpriteImageName;
	/// <summary>
	/// Read by other tabs when they deselect this one: MenuTabs entries get the language set
	/// appended to it, MTabBtn does not.
	/// </summary>
	public string SpriteOffImageName;
	/// <summary>
	/// The other main tabs of the group; each entry needs an R_SideMenuTab and children named
	/// Background, On and Label for the handlers to find.
	/// </summary>
	public GameObject[] MenuTabs;
	/// <summary>
	/// Panel that MainTapSpriteChange shows for this tab; SubBtnMenuPC instead highlights its On
	/// and Label children.
	/// </summary>
	public GameObject LinkedMenuTab;
	/// <summary>
	/// Optional; when set, the main-tab handlers turn off the colliders of AllBack, ContentFrame
	/// and OriginFrame and make this sprite fully transparent, so those three must also be
	/// assigned.
	/// </summary>
	public GameObject ContentPopupFrames;
	public GameObject AllBack;
	public GameObject ContentFrame;
	public GameObject OriginFrame;
	/// <summary>
	/// The panel opened last by any tab; it is hidden before the next one is shown so only one
	/// linked panel stays open.
	/// </summary>
	public static GameObject PreviousMenuTab;
	public GameObject HEAD_L; 	//Character object
	public GameObject HEAD_R; 	//Character object
	public GameObject TORSO_L; 	//Character object
	public GameObject TORSO_R; 	//Character object
	
	/// <summary>
	/// Filled in the first Start by tag search, which finds only active objects, so anything inactive
	/// then stays out of these lists; a tab that starts later keeps them.
	/// </summary>
	public static GameObject[] Meridians;
	/// <summary>
	/// Filled in the same pass as Meridians; InnerEffMenu reactivates these too.
	/// </summary>
	public static GameObject[] InEffs;
	public static GameObject[] Bodys;	
	
	/// <summary>
	/// Mobile sub-button flag; OnDisable then restores the off sprite and its lowercase on/off
	/// children.
	/// </summary>
	public bool SubMenu;
	/// <summary>
	/// PC sub-button flag; OnDisable then turns the label black and hides the capitalised On child.
	/// </summary>
	public bool SubMenuPC;
	
	/// <summary>
	/// Selection flag; SubBtnMenu returns early while it is set, and the sub-button handlers clear
	/// it on the others.
	/// </summary>
	public bool BtnOn;
	/// <summary>
	/// Label colour other tabs give this tab when they deselect it.
	/// </summary>
	public Color OnColor;
	/// <summary>
	/// Optional extra tab reset together with MenuTabs.
	/// </summary>
	public GameObject MTabBtn;	
	
	
	/// <summary>
	/// Clearing BtnOn here lets a re-enabled button accept SubBtnMenu again.
	/// </summary>
	void OnDisable()
	{
		if(SubMenu)
		{
			transform.Find("Background").GetComponent<UISprite>().spriteName = "KyurngRack_off_full";
			// Transform.Find matches names exactly, so mobile buttons need lowercase on/off
			// children while PC ones use On.
			transform.Find("on").gameObject.SetActive(false);
			transform.Find("off").gameObject.SetActive(true);
		}
		
		if(SubMenuPC)
		{
			transform.Find("Label").GetComponent<UILabel>().color = Color.black;
			transform.Find("On").gameObject.SetActive(false);
		}
		
		BtnOn = false;
	}
	
	/// <summary>
	/// Runs per instance, but only the first fills the shared arrays, so a tab first shown after the
	/// meridians were hidden cannot drop them from the lists.
	/// </summary>
	void Start()
	{
		// Meridians doubles as the filled flag for all three arrays.
		if(Meridians != null)
			return;
		Meridians = GameObject.FindGameObjectsWithTag("Meridian");
		InEffs = GameObject.FindGameObjectsWithTag("InnerEffect");
		Bodys = GameObject.FindGameObjectsWithTag("Body");
	}
	
	/// <summary>
	/// Mobile main-tab click.
	/// </summary>
	public void MainTapMenu()
	{
		
		// Tag search returns only active objects, so panels already hidden are skipped.
		GameObject[] TextPanel = GameObject.FindGameObjectsWithTag("TextContent");
		foreach(GameObject tp in TextPanel)
			tp.SetActive(false);	
		
		GameObject[] OriTextPanel = GameObject.FindGameObjectsWithTag("OriginTextPanel"); 
		foreach(GameObject otp in OriTextPanel)
			otp.SetActive(false);		
		
		MainTapSpriteChange();
		
		// Brings back meridians that MultiTabMenu may have hidden.
		InnerEffMenu();
		
		if(ContentPopupFrames)
		{
			AllBack.GetComponent<BoxCollider>().enabled = false;
			ContentFrame.GetComponent<BoxCollider>().enabled = false;
			OriginFrame.GetComponent<BoxCollider>().enabled = false;
			ContentPopupFrames.GetComponent<UISprite>().color = Color.clear;
		}		
	}
	
	
	/// <summary>
	/// PC main-tab click; unlike MainTapMenu it neither swaps sprites nor opens LinkedMenuTab.
	/// </summary>
	public void MainTapMenuPC()
	{
		transform.Find("On").gameObject.SetActive(true);
		transform.Find("Label").GetComponent<UILabel>().color = Color.white;	
		
		// Runs after this tab is highlighted, so if MenuTabs listed this tab, it would end up
		// unhighlighted.
		for(int i=0; i<MenuTabs.Length; i++)
		{
			MenuTabs[i].transform.Find("On").gameObject.SetActive(false);
			MenuTabs[i].transform.Find("Label").GetComponent<UILabel>().color = MenuTabs[i].GetComponent<R_SideMenuTab>().OnColor;
		}
		
		if(MTabBtn)
		{
			MTabBtn.transform.Find("On").gameObject.SetActive(false);
			MTabBtn.transform.Find("Label").gameObject.GetComponent<UILabel>().color = MTabBtn.GetComponent<R_SideMenuTab>().OnColor;
		}
		
		InnerEffMenu();
		
		if(ContentPopupFrames)
		{
			AllBack.GetComponent<BoxCollider>().enabled = false;
			ContentFrame.GetComponent<BoxCollider>().enabled = false;
			OriginFrame.GetComponent<BoxCollider>().enabled = false;
			ContentPopupFrames.GetComponent<UISprite>().color = Color.clear;
		}
	}
	
	public void SubBtnMenu()
	{
		if(BtnOn)
		    return;
		
		// Every active R_SubTab object must carry R_SideMenuTab; clearing all before setting this
		// one leaves exactly one flagged.
		GameObject[] KHBtns = GameObject.FindGameObjectsWithTag("R_SubTab");
		foreach(GameObject khb in KHBtns)
			khb.GetComponent<R_SideMenuTab>().BtnOn = false;		
		BtnOn = true;
		
		// The reset covers this button as well, so it must come before SubBtnSpriteChange.
		MeridianBtnSpriteReset();
		
		SubBtnSpriteChange(); 
		
		InnerEffMenu();
		
		BodyColorOff();
	}	
	
	/// <summary>
	/// PC sub-button click; unlike SubBtnMenu it has no early return when already selected.
	/// </summary>
	public void SubBtnMenuPC()
	{
		BtnOn = true;
		
		// Every sibling under the same parent needs Label and On children.
		for(int i=0; i<gameObject.transform.parent.childCount; i++)
		{
			gameObject.transform.parent.GetChild(i).Find("Label").GetComponent<UILabel>().color = Color.black;
			gameObject.transform.parent.GetChild(i).Find("On").gameObject.SetActive(false);
		}
		
		GameObject[] KHBtns = GameObject.FindGameObjectsWithTag("KHBtns");
		foreach(GameObject khbs in KHBtns)
		{
			for(int i=0; i<khbs.transform.childCount; i++)
			{
				khbs.transform.GetChild(i).Find("Label").GetComponent<UILabel>().color = Color.black;
				khbs.transform.GetChild(i).Find("On").gameObject.SetActive(false);
				// Matching is by name, so a same-named child in another KHBtns group keeps its
				// flag.
				if(khbs.transform.GetChild(i).name != transform.name)
					khbs.transform.GetChild(i).GetComponent<R_SideMenuTab>().BtnOn = false;
			}
		}

		GameObject[] MaTabs = GameObject.FindGameObjectsWithTag("R_side_img");
		foreach(GameObject ma in MaTabs)
		{
			ma.transform.Find("Label").GetComponent<UILabel>().color = ma.GetComponent<R_SideMenuTab>().OnColor;
			ma.transform.Find("On").gameObject.SetActive(false);
		}		
		
		// Highlighting comes after all resets, since this button is among the siblings just turned
		// off.
		transform.Find("Label").GetComponent<UILabel>().color = Color.white;
		transform.Find("On").gameObject.SetActive(true);
		
		LinkedMenuTab.transform.Find("On").gameObject.SetActive(true);
		LinkedMenuTab.transform.Find("Label").GetComponent<UILabel>().color = Color.white;	
		
		InnerEffMenu();
		
		BodyColorOff();
		
	} 
	
	
	public void MainTapSpriteChange()
	{
		// The multi tab's sprite has no language suffix; every other tab appends
		// L_SideMenu.LanguageSet, for example SpriteImageName "tab01" with set "eng" gives
		// "tab01eng".
		if(transform.name!="04_multi_Tab")
		    transform.Find("Background").GetComponent<UISprite>().spriteName = SpriteImageName + L_SideMenu.LanguageSet;
		
		if(transform.name=="04_multi_Tab")
		    transform.Find("Background").GetComponent<UISprite>().spriteName = SpriteImageName;		
		
		// Only SpriteOffImageName of each listed tab is used, read from that tab's own component.
		foreach(GameObject mt in MenuTabs)
			mt.transform.Find("Background").GetComponent<UISprite>().spriteName = mt.GetComponent<R_SideMenuTab>().SpriteOffImageName + L_SideMenu.LanguageSet;
		
		if(MTabBtn)
			MTabBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = MTabBtn.GetComponent<R_SideMenuTab>().SpriteOffImageName;
		
		// When this tab was also the last one clicked, its panel is hidden here and shown again
		// just below.
		if(PreviousMenuTab)
			PreviousMenuTab.SetActive(false);	
		
		LinkedMenuTab.SetActive(true);
		PreviousMenuTab = LinkedMenuTab; 
	}	
	
	public void SubBtnSpriteChange()
	{
		// Only this button changes; siblings are reset by MeridianBtnSpriteReset.
		transform.Find("Background").GetComponent<UISprite>().spriteName = "KyurngRack_on_full";
		
		transform.Find("on").gameObject.SetActive(true);
		transform.Find("off").gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Sets every sibling, this button included, to the off look; each needs Background, on and off
	/// children.
	/// </summary>
	public void MeridianBtnSpriteReset()
	{
		for(int i=0; i<gameObject.transform.parent.childCount; i++)
		{ 
			gameObject.transform.parent.GetChild(i).Find("Background").GetComponent<UISprite>().spriteName = "KyurngRack_off_full";
			gameObject.transform.parent.GetChild(i).Find("on").gameObject.SetActive(false);
			gameObject.transform.parent.GetChild(i).Find("off").gameObject.SetActive(true);
		}
	}
	
	public void MeridianBtnSpriteChange()
	{
		// Touches only the background, leaving the on/off children as they are.
		transform.Find("Background").GetComponent<UISprite>().spriteName = "KyurngRack_on_full";
	}		

	/// <summary>
	/// Opposite of the meridian half of InnerEffMenu; throws if no Start has filled Meridians yet.
	/// </summary>
	public void MultiTabMenu()
	{
		foreach(GameObject m in Meridians)
			m.SetActive(false);
	}
	
	/// <summary>
	/// The stored arrays still reference objects that are inactive now, which a fresh tag search
	/// would miss.
	/// </summary>
	public void InnerEffMenu()
	{
		foreach(GameObject m in Meridians)
			m.SetActive(true);	
		
		foreach(GameObject n in InEffs)
			n.SetActive(true);
	}
	
	/// <summary>
	/// Writes fixed colours into chosen material slots of each body part; slots not listed keep
	/// their colour. Renderer.materials hands back this renderer's own material instances, so other
	/// objects sharing the material are unaffected.
	/// </summary>
	public void BodyColorOff()
	{
		//unchoice body's back color
		HEAD_L.GetComponent<Renderer>().materials[1].color = new Color32(191,191,191,255);

		// Alpha 90 of 255 makes the slot partly transparent, against 255 in slot 1.
		HEAD_L.GetComponent<Renderer>().materials[2].color = new Color32(191,191,191,90);
	
		HEAD_L.GetComponent<Renderer>().materials[3].color = new Color32(191,191,191,90);
	
		HEAD_L.GetComponent<Renderer>().materials[4].color =  new Color32(0,0,0,255);	
		HEAD_L.GetComponent<Renderer>().materials[6].color = new Color32(90,90,90,90);
		HEAD_L.GetComponent<Renderer>().materials[7].color = new Color32(90,90,90,90);
		HEAD_L.GetComponent<Renderer>().materials[8].color = new Color32(90,90,90,90);
		//skin
		HEAD_L.GetComponent<Renderer>().materials[9].color = new Color32(90,90,90,90);
		//brain
		HEAD_L.GetComponent<Renderer>().materials[10].color = new Color32(90,90,90,90);
		HEAD_L.GetComponent<Renderer>().materials[11].color = new Color32(90,90,90,90);
		HEAD_L.GetComponent<Renderer>().materials[12].color = new Color32(90,90,90,90);
		
		HEAD_R.GetComponent<Renderer>().materials[1].color = new Color32(90,90,90,90);
		HEAD_R.GetComponent<Renderer>().materials[2].color = new Color32(90,90,90,90);
		HEAD_R.GetComponent<Renderer>().materials[3].color = new Color32(90,90,90,90);
		
		//Tongvein
		HEAD_R.GetComponent<Renderer>().materials[4].color = new Color32(90,90,90,90);
		HEAD_R.GetComponent<Renderer>().materials[5].color = new Color32(90,90,90,90);
		HEAD_R.GetComponent<Renderer>().materials[6].color = new Color32(90,90,90,90);
		HEAD_R.GetComponent<Renderer>().materials[7].color = new Color32(90,90,90,90);
		HEAD_R.GetComponent<Renderer>().materials[8].color = new Color32(90,90,90,90);
		//skin
		
		HEAD_R.GetComponent<Renderer>().materials[10].color = new Color32(90,90,90,90);
		//brain
		HEAD_R.GetComponent<Renderer>().materials[11].color = new Color32(90,90,90,90);
		
		// Every index written must exist on that renderer, or the array access throws.
		TORSO_L.GetComponent<Renderer>().materials[7].color = new Color32(90,90,90,90);
		TORSO_L.GetComponent<Renderer>().materials[8].color = new Color32(90,90,90,90);
		TORSO_L.GetComponent<Renderer>().materials[9].color = new Color32(90,90,90,90);
		TORSO_L.GetComponent<Renderer>().materials[10].color = new Color32(90,90,90,90);
		TORSO_L.GetComponent<Renderer>().materials[11].color = new Color32(90,90,90,90);
		TORSO_L.GetComponent<Renderer>().materials[12].color = new Color32(90,90,90,90);
		TORSO_L.GetComponent<Renderer>().materials[13].color = new Color32(90,90,90,90);
		TORSO_L.GetComponent<Renderer>().materials[14].color = new Color32(90,90,90,90);
		TORSO_L.GetComponent<Renderer>().materials[15].color = new Color32(90,90,90,90);
		TORSO_L.GetComponent<Renderer>().materials[16].color = new Color32(90,90,90,90);
		TORSO_L.GetComponent<Renderer>().materials[17].color = new Color32(90,90,90,90);
		TORSO_L.GetComponent<Renderer>().materials[18].color = new Color32(90,90,90,90);
		TORSO_L.GetComponent<Renderer>().materials[19].color = new Color32(90,90,90,90);
		TORSO_L.GetComponent<Renderer>().materials[20].color = new Color32(90,90,90,90);
		TORSO_L.GetComponent<Renderer>().materials[21].color = new Color32(90,90,90,90);
		
		TORSO_R.GetComponent<Renderer>().materials[1].color = new Color32(90,90,90,90);
		TORSO_R.GetComponent<Renderer>().materials[2].color = new Color32(90,90,90,90);
		TORSO_R.GetComponent<Renderer>().materials[3].color = new Color32(90,90,90,90);
		TORSO_R.GetComponent<Renderer>().materials[4].color = new Color32(90,90,90,90);
		TORSO_R.GetComponent<Renderer>().materials[5].color = new Color32(90,90,90,90);
		TORSO_R.GetComponent<Renderer>().materials[6].color = new Color32(90,90,90,90);
		TORSO_R.GetComponent<Renderer>().materials[7].color = new Color32(90,90,90,90);
		TORSO_R.GetComponent<Renderer>().materials[8].color = new Color32(90,90,90,90);
		TORSO_R.GetComponent<Renderer>().materials[9].color = new Color32(90,90,90,90);
		TORSO_R.GetComponent<Renderer>().materials[10].color = new Color32(90,90,90,90);
		TORSO_R.GetComponent<Renderer>().materials[11].color = new Color32(90,90,90,90);
		TORSO_R.GetComponent<Renderer>().materials[12].color = new Color32(90,90,90,90);
		TORSO_R.GetComponent<Renderer>().materials[13].color = new Color32(90,90,90,90);
		TORSO_R.GetComponent<Renderer>().materials[14].color = new Color32(90,90,90,90);
		TORSO_R.GetComponent<Renderer>().materials[15].color = new Color32(90,90,90,90);
	}
	
	public void BodyColorOn()
	{
		// Searches the tag again instead of using the static InEffs, so only inner-effect objects
		// active now have their children hidden.
		GameObject[] InEffs = GameObject.FindGameObjectsWithTag("InnerEffect");	
		
		foreach(GameObject ie in InEffs)
		{
			for(int i=0; i<ie.transform.childCount; i++)
				ie.transform.GetChild(i).gameObject.SetActive(false);		
		}
		
		// BodyColor is indexed by material slot and must have at least as many entries as the
		// renderer has materials.
		for(int i=0; i<HEAD_L.GetComponent<Renderer>().materials.Length; i++) 
			HEAD_L.GetComponent<Renderer>().materials[i].color = HEAD_L.GetComponent<BodyColorSet>().BodyColor[i];
		
		for(int i=0; i<HEAD_R.GetComponent<Renderer>().materials.Length; i++) 
			HEAD_R.GetComponent<Renderer>().materials[i].color = HEAD_R.GetComponent<BodyColorSet>().BodyColor[i];
		
		for(int i=0; i<TORSO_L.GetComponent<Renderer>().materials.Length; i++) 
			TORSO_L.GetComponent<Renderer>().materials[i].color = TORSO_L.GetComponent<BodyColorSet>().BodyColor[i];
		
		for(int i=0; i<TORSO_R.GetComponent<Renderer>().materials.Length; i++) 
			TORSO_R.GetComponent<Renderer>().materials[i].color = TORSO_R.GetComponent<BodyColorSet>().BodyColor[i];		
	}
}
