/*
 * Switches the scene to one content entry: Set12pm first hides every object under several tags,
 * clears all six text labels, resets button and point highlights and the previously active points,
 * then shows this entry's line, point and ExPoint. It fills the black labels from '$'-split text
 * assets and springs the three scroll panels back to fixed positions. The static ActivePoint1,
 * ActivePoint2, PreNonePoints and SelectedText are shared by every instance, so each call undoes
 * what the previous instance's call recorded. BtnOn marks which R_SubTab-tagged instance ran last.
 */
using UnityEngine;
using System.Text;

public class Select12pm : MonoBehaviour
{
	public GameObject line;
	public GameObject point;
	public GameObject ExPoint;
	public GameObject[] NonePoints;
	
	public static GameObject[] PreNonePoints;
	
	public GameObject TextContent;
	public GameObject OriginContent;
	public GameObject TweenObj;

	public bool Active12MM;

	public GameObject ContentPopup;
	public GameObject AllBack;
	public GameObject ContentUI;
	public GameObject OriginContentUI;

	public GameObject Subtitle1;
	public GameObject Subtitle2;

	public GameObject PauseBtn;
	public GameObject SizeBtn;
	public GameObject UpBtn;

	public string SubtitleName;

	public static GameObject SelectedText;

	GameObject[] ContentPopupFrames;
	public GameObject WayEff;

	public static GameObject ActivePoint1;
	public static GameObject ActivePoint2;

	public TextAsset TextEng;
	public TextAsset TextKor;
	public TextAsset TextOrigin;

	public UILabel KorBlack;
	public UILabel KorRed;
	public UILabel EngBlack;
	public UILabel EngRed;
	public UILabel OriginBlack;
	public UILabel OriginRed;

	public bool BtnOn;

	public int TextNo;

	StringBuilder ContentText;

	void OnEnable()
	{

	}

	void OnDisable()
	{
		// Turning this object off drops its selected mark, so only enabled instances can report
		// BtnOn as true.
		BtnOn = false;
	}

	public void Set12pm()
	{
		GameObject[] pmObjs = GameObject.FindGameObjectsWithTag("12pm");

		foreach(GameObject temp in pmObjs)
		{
			temp.SetActive(false);
		}

		GameObject[] dmObjs = GameObject.FindGameObjectsWithTag("12dm");
		
		foreach(GameObject temp in dmObjs)
		{
			temp.SetActive(false);
		}

		GameObject[] exObjs = GameObject.FindGameObjectsWithTag("8ex");
		
		foreach(GameObject temp in exObjs)
		{
			temp.SetActive(false);
		}

		GameObject[] textPanels = GameObject.FindGameObjectsWithTag("TextContent");
		
		foreach(GameObject temp in textPanels)
		{
			temp.SetActive(false);
		}

		GameObject[] originPanels = GameObject.FindGameObjectsWithTag("OriginTextPanel");
		
		foreach(GameObject temp in originPanels)
		{
			temp.SetActive(false);
		}

		KorBlack.text = string.Empty;
		KorRed.text = string.Empty;
		EngBlack.text = string.Empty;
		EngRed.text = string.Empty;
		OriginBlack.text = string.Empty;
		OriginRed.text = string.Empty;


		GameObject[] multiBtns = GameObject.FindGameObjectsWithTag("MultiBtn");
		
		foreach(GameObject temp in multiBtns)
		{
			// Each MultiBtn-tagged object must have children named "Label" (with a UILabel) and
			// "On", or Find returns null and this line throws.
			temp.transform.Find("Label").GetComponent<UILabel>().color = Color.black;
			temp.transform.Find("On").gameObject.SetActive(false);
		}

		GameObject[] points = GameObject.FindGameObjectsWithTag("Point");
		
		foreach(GameObject temp in points)
		{
			temp.GetComponent<Renderer>().materials[0].SetColor("_RimColor", Color.black);
			// Untagging means a later Set12pm call no longer finds these objects, so each tagged
			// point gets this rim reset only once.
			temp.tag = "Untagged";
		}

		// The previous call's point stays active and only has its grandchildren's rim colour
		// reset; ExPoint below is also deactivated.
		if(ActivePoint1)
		{
			for(int i = 0; i < ActivePoint1.transform.childCount; i++)
			{
				for(int j = 0; j < ActivePoint1.transform.GetChild(i).childCount; j++)
				{
					// Only grandchildren are recoloured, and each of them must carry a Renderer.
					ActivePoint1.transform.GetChild(i).GetChild(j).GetComponent<Renderer>().materials[0].SetColor("_RimColor", Color.black);
				}
			}
		}

		if(ActivePoint2)
		{
			for(int i = 0; i < ActivePoint2.transform.childCount; i++)
			{
				for(int j = 0; j < ActivePoint2.transform.GetChild(i).childCount; j++)
				{
					ActivePoint2.transform.GetChild(i).GetChild(j).GetComponent<Renderer>().materials[0].SetColor("_RimColor", Color.black);
				}
			}
			ActivePoint2.SetActive(false);
		}

		GameObject[] subTabs = GameObject.FindGameObjectsWithTag("R_SubTab");
		
		foreach(GameObject temp in subTabs)
		{
			// Every R_SubTab-tagged object must carry a Select12pm, or GetComponent returns null
			// and this throws.
			temp.GetComponent<Select12pm>().BtnOn = false;
		}

		// Set after the loop so this instance stays marked even when it is tagged R_SubTab itself.
		BtnOn = true;

		// Only ContentPopup is tested, yet AllBack, ContentUI and OriginContentUI are used here
		// too, so all four must be assigned together.
		if(ContentPopup)
		{
			ContentPopup.GetComponent<UISprite>().color = Color.white;
			AllBack.GetComponent<BoxCollider>().enabled = true;
			ContentUI.GetComponent<BoxCollider>().enabled = true;
			OriginContentUI.GetComponent<BoxCollider>().enabled = true;
		}

		if(ContentUI)
		{
			ContentUI.SetActive(true);
		}

		if(OriginContentUI)
		{
			OriginContentUI.SetActive(true);
		}

		// The sprite name is "title1" or "title2" followed by SubtitleName and the current
		// language suffix.
		Subtitle1.GetComponent<UISprite>().spriteName = "title1"+ SubtitleName + L_SideMenu.LanguageSet;
		Subtitle2.GetComponent<UISprite>().spriteName = "title2"+ SubtitleName + L_SideMenu.LanguageSet;

		if(line)
		{
			line.SetActive(true);
		}

		if(point)
		{
			point.SetActive(true);
			ActivePoint1 = point;
		}

		if(ExPoint)
		{
			ExPoint.SetActive(true);
			ActivePoint2 = ExPoint;
		}

		if(NonePoints != null)
		{
			// PreNonePoints keeps the last non-null array, so a call with a null NonePoints leaves
			// the previous one in place.
			PreNonePoints = NonePoints;
		}
		if(TextContent)
		{
			TextContent.SetActive(true);

			// The panel itself is shown but all of its children start hidden.
			for(int i = 0 ; i < TextContent.transform.childCount ; i++)
			{
				TextContent.transform.GetChild(i).gameObject.SetActive(false);
			}
		}


		ContentText = new StringBuilder();
		// Appending each '$'-separated piece in turn leaves the label holding the whole text with
		// every '$' removed, e.g. "ab$cd" becomes "abcd".
		for(int i = 0 ; i < TextKor.text.Split('$').Length ; i++)
		{
			ContentText.Append(TextKor.text.Split('$')[i]);

			KorBlack.text = ContentText.ToString();

		}


		ContentText = new StringBuilder();
		for(int i = 0 ; i < TextEng.text.Split('$').Length ; i++)
		{
			ContentText.Append(TextEng.text.Split('$')[i]);
			
			EngBlack.text = ContentText.ToString();
		}

		ContentText = new StringBuilder();
		for(int i = 0 ; i < TextOrigin.text.Split('$').Length ; i++)
		{
			ContentText.Append(TextOrigin.text.Split('$')[i]);
			OriginBlack.text = ContentText.ToString();
		}

		// SpringPanel.Begin pulls each panel toward the given position with strength 4; the origin
		// panel goes to a different x.
		SpringPanel.Begin(KorBlack.transform.parent.GetComponent<UIPanel>().cachedGameObject, new Vector3(-548f, -689f, 0f), 4);
		SpringPanel.Begin(EngBlack.transform.parent.GetComponent<UIPanel>().cachedGameObject, new Vector3(-548f, -689f, 0f), 4);
		SpringPanel.Begin(OriginBlack.transform.parent.GetComponent<UIPanel>().cachedGameObject, new Vector3(270f, -689f, 0f), 4);

		TextNo = 0;

		// GameObject.Find only sees active objects, so this hides the FullLink object only when it
		// is currently shown.
		if(GameObject.Find("FullLink")) GameObject.Find("FullLink").SetActive(false);
	}
	
	public void BtnPanelOn()
	{
		// Requires point to be assigned; unlike Set12pm this does not null-check it.
		point.SetActive(true);
	}
	
	public void BtnPanelOff()
	{
		point.SetActive(false);
	}
}
