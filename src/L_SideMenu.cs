/*
 * Handles the side-menu buttons: each toggle flips its bool, swaps the button's sprite and applies
 * the setting. The static LanguageSet, ContentLanguage and TextLevel carry the chosen language and
 * level to other classes, and InnerEffect reads LanguageSet. NameTagSet is the language switch: it
 * relabels or re-sprites the tagged buttons and sub-tabs, then calls TextSet to show the matching
 * text labels and PassedTextSet to refit text already shown. The other toggles cover touch
 * locking, a ruler, pausing iTween and a see-through body.
 */
using UnityEngine;

public class L_SideMenu : MonoBehaviour {

	public bool TouchLimitCheck;
	public bool LevelChangeCheck;
	public bool LanguageCheck;
	public bool RullerCheck;
	public bool PauseCheck;
	public bool DownCheck;
	public bool TransparencyCheck;
	
	public GameObject NameTag1; 
	public GameObject NameTag2; 
	public GameObject NameTag3; 
	
	public GameObject Ruller;
	public GameObject[] R_SubTabs;
	public GameObject PauseBtn;
	public GameObject SizeBtn;
	
	public GameObject MultiTapWidow;
	public GameObject DrawMenu;
	
	public UILabel KorBlack;
	public UILabel KorRed;
	public UILabel EngBlack;
	public UILabel EngRed;
	public UILabel OriBlack;
	public UILabel OriRed;
	
	public Color OnColor;
	public Color OffColor;
	
	public string SelectLanguage;
	
	public GameObject AnotherLangBtn1;
	public GameObject AnotherLangBtn2;

	/// <summary>
	/// Static, so every menu shares one choice.
	/// </summary>
	public static string LanguageSet = "eng";
	public static string ContentLanguage = "eng";
	public static string TextLevel = "expert";
	
	public bool PC_UI;
	
	private GameObject PassedContents;

	public GameObject Head_L;
	public GameObject Torso_L;
	public GameObject LegArm_L;
	
	void Start () {
		
	}
	
	public void TouchLimit()
	{
		if(!TouchLimitCheck)
		{
			// The first press sets TouchControl._LockSpeed to 0 and the next press restores 1.
			// TouchLimitPC does the same but swaps the sprite on this object itself.
			TouchControl._LockSpeed = 0.0f;
			transform.Find("Background").gameObject.GetComponent<UISprite>().spriteName = "unlock_1";
			TouchLimitCheck = true;
		}
		else if(TouchLimitCheck)
		{
			TouchControl._LockSpeed = 1.0f;
			transform.Find("Background").gameObject.GetComponent<UISprite>().spriteName = "lock_1";
			TouchLimitCheck = false;
		}
	}
	
	public void TouchLimitPC()
	{
		if(!TouchLimitCheck)
		{
			TouchControl._LockSpeed = 0.0f;
			transform.gameObject.GetComponent<UISprite>().spriteName = "touch_Lock";
			TouchLimitCheck = true;
		}
		else if(TouchLimitCheck)
		{
			TouchControl._LockSpeed = 1.0f;
			transform.gameObject.GetComponent<UISprite>().spriteName = "touch_pc";
			TouchLimitCheck = false;
		}
	}
	
	public void DownBtnImgChange()
	{
		if(!DownCheck)
		{
			// Only swaps between down_on and down_off and records the state in DownCheck.
			transform.Find("Background").gameObject.GetComponent<UISprite>().spriteName = "down_on";
			DownCheck = true;
		}
		else if(DownCheck)
		{
			transform.Find("Background").gameObject.GetComponent<UISprite>().spriteName = "down_off";
			DownCheck = false;			
		}
	}

	public void LevelChange()
	{
		if(!LevelChangeCheck)
		{
			// LevelChangeCheck starts false, so the first press sets "expert". TextSet here only
			// recolours by language and does not read TextLevel.
			TextLevel = "expert";
			transform.Find("Background").gameObject.GetComponent<UISprite>().spriteName = "text_expert";
			TextSet();
			LevelChangeCheck = true;
		}
		else if(LevelChangeCheck)
		{
			TextLevel = "normal";
			transform.Find("Background").gameObject.GetComponent<UISprite>().spriteName = "text_ordinary";
			TextSet();
			LevelChangeCheck = false;	
		}
		
		// Passed text is refit only while the multi-tap window is not active.
		if(!MultiTapWidow.activeInHierarchy)
		{
			PassedTextSet();	
		}
	}
	
	public void NameTagSet()
	{
		//링크 텍스쳐바꾸기
		string[] Li = transform.Find("Background").gameObject.GetComponent<UISprite>().spriteName.Split('_');
		transform.Find("Background").gameObject.GetComponent<UISprite>().spriteName = Li[0]+"_on";
		
		string[] Li1 = AnotherLangBtn1.GetComponent<UISprite>().spriteName.Split('_');
		AnotherLangBtn1.GetComponent<UISprite>().spriteName = Li1[0]+"_off";
		
		string[] Li2 = AnotherLangBtn2.GetComponent<UISprite>().spriteName.Split('_');
		AnotherLangBtn2.GetComponent<UISprite>().spriteName = Li2[0]+"_off";
		
		LanguageSet = SelectLanguage;
		
		// Choosing "chn" sets ContentLanguage to "eng"; any other choice is copied as it is.
		if(SelectLanguage == "chn")
		{
			ContentLanguage = "eng";
		}
		else if(SelectLanguage != "chn")
		{
			ContentLanguage = SelectLanguage;
		}

		foreach (GameObject R_Sub in R_SubTabs)
		{
			// Each R_SubTabs entry needs a "Grid" child whose children are the tabs.
			SubTabLangSet(R_Sub.transform.Find("Grid"));
		}
		
		// Buttons are found by tag on every call, so only active tagged objects are updated.
		GameObject[] IMGbtnTexts = GameObject.FindGameObjectsWithTag("R_side_img");

		foreach (GameObject I_Obj in IMGbtnTexts)
		{
			if(PC_UI)
			{
				if(SelectLanguage == "eng")
				{
					I_Obj.transform.Find("Label").GetComponent<UILabel>().text = I_Obj.transform.Find("Label").GetComponent<TitleLanguage>().Eng; 
				}
				else if(SelectLanguage == "kor")
				{
					I_Obj.transform.Find("Label").GetComponent<UILabel>().text = I_Obj.transform.Find("Label").GetComponent<TitleLanguage>().Kor; 				
				}
				else if(SelectLanguage == "chn")
				{
					I_Obj.transform.Find("Label").GetComponent<UILabel>().text = I_Obj.transform.Find("Label").GetComponent<TitleLanguage>().Chn; 				
				}
			}
			else if(!PC_UI)
			{
				// Rebuilds the name from its first three '_' parts plus the language, so
				// "a_b_c_kor" becomes "a_b_c_eng". The name needs at least three parts.
				string[] ImgSprite = I_Obj.GetComponent<UISprite>().spriteName.Split('_');
				I_Obj.GetComponent<UISprite>().spriteName = ImgSprite[0]+"_"+ImgSprite[1]+"_"+ImgSprite[2]+"_"+SelectLanguage; 
			}
		}
		
		if(PC_UI)
		{
			GameObject[] Btns = GameObject.FindGameObjectsWithTag("MultiBtn");
			foreach (GameObject Btn in Btns)
			{
				if(SelectLanguage == "eng")
				{
					Btn.transform.Find("Label").GetComponent<UILabel>().text = Btn.transform.Find("Label").GetComponent<TitleLanguage>().Eng; 
				}
				else if(SelectLanguage == "kor")
				{
					Btn.transform.Find("Label").GetComponent<UILabel>().text = Btn.transform.Find("Label").GetComponent<TitleLanguage>().Kor; 				
				}
				else if(SelectLanguage == "chn")
				{
					Btn.transform.Find("Label").GetComponent<UILabel>().text = Btn.transform.Find("Label").GetComponent<TitleLanguage>().Chn; 				
				}
			}
			
			GameObject STBtns = GameObject.Find("SubTitle");
			if(STBtns)
			{
				if(SelectLanguage == "eng")
				{
					// The subtitle shows the chosen language first and the other two in brackets.
					STBtns.GetComponent<UILabel>().text = STBtns.GetComponent<TitleLanguage>().Eng+" ( "+STBtns.GetComponent<TitleLanguage>().Kor+" , "+STBtns.GetComponent<TitleLanguage>().Chn+" ) ";
				}
				else if(SelectLanguage == "kor")
				{
					STBtns.GetComponent<UILabel>().text = STBtns.GetComponent<TitleLanguage>().Kor+" ( "+STBtns.GetComponent<TitleLanguage>().Eng+" , "+STBtns.GetComponent<TitleLanguage>().Chn+" ) ";				
				}
				else if(SelectLanguage == "chn")
				{
					STBtns.GetComponent<UILabel>().text = STBtns.GetComponent<TitleLanguage>().Chn+" ( "+STBtns.GetComponent<TitleLanguage>().Eng+" , "+STBtns.GetComponent<TitleLanguage>().Kor+" ) ";				
				}
			}
		}
		else if(!PC_UI)
		{
			GameObject[] MultiBtns = GameObject.FindGameObjectsWithTag("MultiBtnImg");
			foreach (GameObject MultiBtn in MultiBtns)
			{
				string[] MbtnSprite = MultiBtn.GetComponent<UISprite>().spriteName.Split('_');
				// MultiBtnImg names keep four parts before the language.
				MultiBtn.GetComponent<UISprite>().spriteName = MbtnSprite[0]+"_"+MbtnSprite[1]+"_"+MbtnSprite[2]+"_"+MbtnSprite[3]+"_"+SelectLanguage; 
			}
		}
		
		// Subtitle-tagged sprites are renamed in both UI modes.
		GameObject[] SubtitleBtn = GameObject.FindGameObjectsWithTag("Subtitle");
		foreach (GameObject SubBtn in SubtitleBtn)
		{
			string[] SubtitleBtnSprite = SubBtn.GetComponent<UISprite>().spriteName.Split('_');
			SubBtn.GetComponent<UISprite>().spriteName = SubtitleBtnSprite[0]+"_"+SubtitleBtnSprite[1]+"_"+SubtitleBtnSprite[2]+"_"+SelectLanguage; 
		}
		//텍스트들 수정
		TextSet();
		// After a language change, the first name tag is shown and the other two are hidden.
		NameTag1.SetActive(true);
		NameTag2.SetActive(false);
		NameTag3.SetActive(false);
		PassedTextSet();
	}

	public void TextSet()
	{
		// eng and chn both show the English labels and clear the Korean ones, and kor does the
		// reverse. Red labels get OnColor and Black ones OffColor. Any other value leaves the
		// colours as they are.
		if(SelectLanguage == "eng")	
		{
			KorBlack.color = Color.clear;
			KorRed.color = Color.clear;
			EngBlack.color = OffColor;
			EngRed.color = OnColor;
		}
		else if(SelectLanguage == "kor")
		{
			KorBlack.color = OffColor;
			KorRed.color = OnColor;
			EngBlack.color = Color.clear;
			EngRed.color = Color.clear;
		}
		else if(SelectLanguage == "chn")	
		{
			KorBlack.color = Color.clear;
			KorRed.color = Color.clear;
			EngBlack.color = OffColor;
			EngRed.color = OnColor;
		}
	}
	
	void SubTabLangSet(Transform R_SubTab)
	{
		// On PC, each tab's label takes its text from TitleLanguage. Otherwise the off and on
		// sprites of each child are renamed like the image buttons.
		if(PC_UI)
		{
			for(int i = 0; i < R_SubTab.childCount; i++)
			{
				if(SelectLanguage == "eng")
				{
					R_SubTab.GetChild(i).Find("Label").GetComponent<UILabel>().text = R_SubTab.GetChild(i).Find("Label").GetComponent<TitleLanguage>().Eng; 
				}
				else if(SelectLanguage == "kor")
				{
					R_SubTab.GetChild(i).Find("Label").GetComponent<UILabel>().text = R_SubTab.GetChild(i).Find("Label").GetComponent<TitleLanguage>().Kor; 					
				}
				else if(SelectLanguage == "chn")
				{
					R_SubTab.GetChild(i).Find("Label").GetComponent<UILabel>().text = R_SubTab.GetChild(i).Find("Label").GetComponent<TitleLanguage>().Chn; 					
				}
			}
		}
		else if(!PC_UI)
		{
			for(int i = 0; i < R_SubTab.childCount; i++)
			{
				string[] Img1 = R_SubTab.GetChild(i).Find("off").GetComponent<UISprite>().spriteName.Split('_');
				R_SubTab.GetChild(i).Find("off").GetComponent<UISprite>().spriteName = Img1[0]+"_"+Img1[1]+"_"+Img1[2]+"_"+SelectLanguage;
				string[] Img2 = R_SubTab.GetChild(i).Find("on").GetComponent<UISprite>().spriteName.Split('_');
				R_SubTab.GetChild(i).Find("on").GetComponent<UISprite>().spriteName = Img2[0]+"_"+Img2[1]+"_"+Img2[2]+"_"+SelectLanguage; 	
			}
		}
	}

	public void PassedTextSet()
	{
		// Nothing is done until TextFlow has a current text object.
		if(!TextFlow.CurrentTextObj)
		{
			return;
		}
		// The name's fourth '_' part is the current text's number. For a name like a_b_text_4, the
		// loop finds a_b_text_1 to a_b_text_4 and refits each one found. A non-numeric fourth part
		// makes int.Parse throw.
		string[] TextName = TextFlow.CurrentTextObj.name.Split('_');
		int NextNum = int.Parse(TextName[3]);
		for(int i = 0; i < NextNum; i++)
		{
			PassedContents = GameObject.Find(TextName[0]+"_"+TextName[1]+"_text_"+(i+1));
			if(PassedContents)
			{
				PassedTextRedSet(PassedContents);
			}
			
		}
		// Only the last object found in the loop runs LastLineNumCheck.
		if(PassedContents)
		{
			PassedContents.GetComponent<TextFlow>().LastLineNumCheck();
		}
	}
	
	public void PassedTextRedSet(GameObject TextBtn)
	{
		// The Red label's width is copied from Black, then the TextPart2 chain is followed
		// recursively.
		TextBtn.transform.Find("Red").GetComponent<UILabel>().width = TextBtn.transform.Find("Black").GetComponent<UILabel>().width;
		if(TextBtn.GetComponent<TextFlow>().TextPart2)
		{
			PassedTextRedSet(TextBtn.GetComponent<TextFlow>().TextPart2);
		}
	}
	
	public void RullerSet()
	{
		if(!RullerCheck)
		{
			// Shows or hides the ruler object in step with RullerCheck.
			Ruller.SetActive(true);
			RullerCheck = true;
		}
		else if(RullerCheck)
		{
			Ruller.SetActive(false);
			RullerCheck = false;
		}
	}

	public void PasueFlow()
	{
		if(!PauseCheck)
		{
			gameObject.GetComponent<UISprite>().spriteName = "pause_on";
			// iTween.Pause with no target pauses every tween, including the InnerEffect paths.
			iTween.Pause();
			PauseCheck = true;
		}
		else if(PauseCheck)
		{
			gameObject.GetComponent<UISprite>().spriteName = "pause_off";
			iTween.Resume();
			PauseCheck = false;			
		}
	}
	
	public void PasueFlowText()
	{
		if(!PauseCheck)
		{
			// Only pauses. Resuming is left to PasueFlow's second branch, which shares PauseCheck.
			gameObject.GetComponent<UISprite>().spriteName = "pause_on";
			iTween.Pause();
			PauseCheck = true;
		}
	}
	
	public void transparency()
	{
		if(!TransparencyCheck)
		{
			if(PC_UI)
			{
				// On PC the button is greyed; otherwise its background sprite switches.
				transform.gameObject.GetComponent<UISprite>().color = Color.gray;
			}
			else
			{
				transform.Find("Background").gameObject.GetComponent<UISprite>().spriteName = "transparency_on";
			}
			// Needs at least five materials on Head_L, two on Torso_L and one on LegArm_L.
			Head_L.GetComponent<Renderer> ().materials[0].shader = Shader.Find("Legacy Shaders/Transparent/Diffuse");
			Head_L.GetComponent<Renderer> ().materials[1].shader = Shader.Find("Legacy Shaders/Transparent/Diffuse");
			Head_L.GetComponent<Renderer> ().materials[2].shader = Shader.Find("Legacy Shaders/Transparent/Diffuse");
			Head_L.GetComponent<Renderer> ().materials[3].shader = Shader.Find("Legacy Shaders/Transparent/Diffuse");
			Head_L.GetComponent<Renderer> ().materials[4].shader = Shader.Find("Legacy Shaders/Transparent/Diffuse");
			Torso_L.GetComponent<Renderer> ().materials[0].shader = Shader.Find("Legacy Shaders/Transparent/Diffuse");
			Torso_L.GetComponent<Renderer> ().materials[1].shader = Shader.Find("Legacy Shaders/Transparent/Diffuse");
			LegArm_L.GetComponent<Renderer> ().materials[0].shader = Shader.Find("Legacy Shaders/Transparent/Diffuse");
	
			TransparencyCheck = true;
		}
		else if(TransparencyCheck)
		{
			if(PC_UI)
			{
				transform.gameObject.GetComponent<UISprite>().color = Color.white;
			}
			else
			{
				transform.Find("Background").gameObject.GetComponent<UISprite>().spriteName = "transparency_off";
			}
			// Restoring puts the two-sided bump shader back on most slots and plain Diffuse on
			// Head_L's second and third materials.
			Head_L.GetComponent<Renderer> ().materials[0].shader = Shader.Find("Custom/2SideBumpMap");
			Head_L.GetComponent<Renderer> ().materials[1].shader = Shader.Find("Diffuse");
			Head_L.GetComponent<Renderer> ().materials[2].shader = Shader.Find("Diffuse");
			Head_L.GetComponent<Renderer> ().materials[3].shader = Shader.Find("Custom/2SideBumpMap");
			Head_L.GetComponent<Renderer> ().materials[4].shader = Shader.Find("Custom/2SideBumpMap");
			// Restoring also sets Head_L's fifth material to black with alpha 90 of 255.
			Head_L.GetComponent<Renderer> ().materials[4].color = new Color32(0,0,0,90);
			Torso_L.GetComponent<Renderer> ().materials[0].shader = Shader.Find("Custom/2SideBumpMap");
			Torso_L.GetComponent<Renderer> ().materials[1].shader = Shader.Find("Custom/2SideBumpMap");
			LegArm_L.GetComponent<Renderer> ().materials[0].shader = Shader.Find("Custom/2SideBumpMap");
			
			TransparencyCheck = false;
		}
	}
}
