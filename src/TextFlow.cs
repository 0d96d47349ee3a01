/*
 * Highlights a line of text by widening its "Red" label a fixed step each frame until it covers
 * the "Black" label, then starts the next part through TextPart2, so chained parts fill in order.
 * On the first sentence it can also scroll the draggable camera down toward the line, two units
 * per frame. The static CurrentTextObj, ConLineNum and OriLineNum are shared by all instances and
 * updated on each TextFlowEffect call. Line numbers come from the parent object's name, and the
 * popup and text-effect flags read from PopupControl and StatusTextEffect decide whether scrolling
 * and the fill run.
 */
using UnityEngine;
using System.Collections;

public class TextFlow : MonoBehaviour {
	public static float ScrollPosY = -146.1f;
	public static float ScrollPosYPC = -63f;

	UILabel black;
	UILabel red;

	public GameObject MasterTextPart; // 썸만 이어져 잇는 경우 첫 썸만

	public GameObject TextPart2; // 썸네일이 두개 이상 이어져 있는 경우

	public GameObject[] RightObjs;

	public GameObject[] LeftObjs;

	public GameObject TextScrVert; // the vertical text scroll view: the auto-scroll runs only while it is shown

	public static GameObject[] tempObjs;

	public int FlowSpeed = 40;

	public int LineNumber;

	public bool FirstSentence;

	private GameObject CamObj;

	public static int CurrentTextNo;

	public static GameObject CurrentTextObj;

	public static float ScrollPanelSizeY;
	public static float DefaultScrollPosY;

	string NextLine;
	string PreLine;

	float posY;
	public static float ConLineNum;
	public static float OriLineNum;
	float CenY;


	void OnEnable()
	{
		if(!MasterTextPart)
		{
			MasterTextPart = gameObject;
		}

		// Requires a UIDragCamera on the same object with draggableCamera set; its camera object
		// is what AutoDrag moves.
		CamObj = GetComponent<UIDragCamera>().draggableCamera.gameObject;


	}

	void OnDisable()
	{
		for(int i = 0 ; i < transform.childCount ; i++)
		{
			transform.Find("Red").GetComponent<UILabel>().width = 0;
		}
	}

	public void TextFlowEffect()//순서대로 적용됨
	{
		// StopAllCoroutines only stops coroutines started on this component, which ends any
		// earlier fill or scroll it owns before a new run.
		if(LineNumber == 0) StopAllCoroutines();

		if(!TextPart2)
		{
			CurrentTextObj = gameObject;
		}

		// Because OnEnable fills an empty MasterTextPart with this object, this branch normally
		// decides CurrentTextObj.
		if(MasterTextPart)
		{
			CurrentTextObj = MasterTextPart;
		}

		LastLineNumCheck();

		if(FirstSentence)
		{
			float TargetY = 0;

			if(TextScrVert.activeInHierarchy)
			{
				if(!PopupControl.DoNotScroll)
				{
					// Target height is the line's world y times 100, plus half the panel height,
					// plus 100; e.g. y 1.5 and panel 400 give 150 + 200 + 100 = 450.
					TargetY = (CurrentTextObj.transform.position.y ) *100f + ScrollPanelSizeY / 2 + 100;

					// The camera takes one 2-unit step at once, then AutoDrag takes another on its
					// first run.
					posY = CamObj.transform.localPosition.y - 2f;

					CamObj.transform.localPosition = new Vector3(CamObj.transform.localPosition.x, posY, CamObj.transform.localPosition.z);

					StartCoroutine(AutoDrag(TargetY));

				}
			}

			transform.GetComponent<UILabel>().color = Color.black;
			// This resets the Red label of this object, while the fill below works on
			// CurrentTextObj's Red and Black children.
			transform.Find("Red").GetComponent<UILabel>().width = 0;

			if(!StatusTextEffect.DoNotTextEffect)
			{
				// The fill only runs in the Pc and PopUpPc motion modes.
				if(StatusTextEffect.eMotionMode == eMotionMode.Pc || StatusTextEffect.eMotionMode == eMotionMode.PopUpPc)
				StartCoroutine(IncreaseDimensionsWidth(CurrentTextObj));
			}



		}
		return;
	}

	public void LastLineNumCheck()
	{
		// Lines under an object named "Origin" update OriLineNum; all others update ConLineNum.
		if(gameObject.transform.parent.parent.name == "Origin")
		{
			string ChildName = transform.parent.name;

			// Characters 4 and 5 of the parent's name are the line number, so a name ending "12"
			// at those places gives 12; names shorter than six characters throw
			// ArgumentOutOfRangeException and non-digits throw FormatException.
			OriLineNum = float.Parse(ChildName.Substring(4, 2));

			if(ChildName.Substring(4, 1) == "0")
			{
				OriLineNum = float.Parse(ChildName.Substring(5, 1));
			}
		}

		else if(gameObject.transform.parent.parent.name != "Origin")
		{
			string ChildName = transform.parent.name;

			ConLineNum = float.Parse(ChildName.Substring(4, 2));
			
			if(ChildName.Substring(4, 1) == "0")
			{
				ConLineNum = float.Parse(ChildName.Substring(5, 1));
			}

		}
	}




	public void RedTextReset()
	{
		// Clears the highlight on every active Red_Text-tagged label at once.
		GameObject[] tempObj = GameObject.FindGameObjectsWithTag("Red_Text");
		
		foreach(GameObject temp in tempObj)
		{
			temp.GetComponent<UILabel>().width = 0;
		}
	}

	/// <summary>
	/// Each frame a new coroutine takes the next step, until the camera's y is at or below the
	/// target; while DoNotScroll is set it keeps rescheduling without moving.
	/// </summary>
	IEnumerator AutoDrag(float TargetPosY) {

		if(!PopupControl.DoNotScroll)
		{
			posY = CamObj.transform.localPosition.y - 2f;
					
			CamObj.transform.localPosition = new Vector3(CamObj.transform.localPosition.x, posY, CamObj.transform.localPosition.z);
		}


		
		yield return null;
		
		if(CamObj.transform.localPosition.y > TargetPosY)
		{
			StartCoroutine(AutoDrag(TargetPosY));
		}
	}

	/// <summary>
	/// Moves the scroll view up 2 units and its clip centre down 2 units together, so content
	/// scrolls while the visible window stays put, until the view's y reaches the target.
	/// </summary>
	IEnumerator AutoDragPC(float TargetPosY) {

		Transform ScrView = transform.parent.parent.parent.parent;

		posY = ScrView.transform.localPosition.y + 2f;
		
		CenY = ScrView.GetComponent<UIPanel>().clipRange.y - 2f;
		
		ScrView.GetComponent<UIPanel>().clipRange = new Vector4(ScrView.GetComponent<UIPanel>().clipRange.x, CenY, ScrView.GetComponent<UIPanel>().clipRange.z , ScrView.GetComponent<UIPanel>().clipRange.w);
				
		ScrView.transform.localPosition = new Vector3(ScrView.transform.localPosition.x, posY, ScrView.transform.localPosition.z);
		
		yield return null;
		
		if(ScrView.transform.localPosition.y < TargetPosY)
		{
			StartCoroutine(AutoDragPC(TargetPosY));
		}
	}

	/// <summary>
	/// Adds FlowSpeed per frame while red is not wider than black, so the last step overshoots:
	/// with FlowSpeed 40 and black 300, red goes 280 then 320, and at 320 the TextObj's TextPart2
	/// starts its own effect.
	/// </summary>
	IEnumerator IncreaseDimensionsWidth(GameObject TextObj) { //순수 텍스트가 표시되는 시간



		TextFlow tFlow = TextObj.GetComponent<TextFlow>();

		black = TextObj.transform.Find("Black").GetComponent<UILabel>();
		red = TextObj.transform.Find("Red").GetComponent<UILabel>();
		
		red.width += FlowSpeed;
		
		yield return null;
		if(red.width <= black.width)
		{
			StartCoroutine(IncreaseDimensionsWidth(TextObj));
		}

		else if(red.width >= black.width && tFlow.TextPart2)
		{

			tFlow.TextPart2.GetComponent<TextFlow>().TextFlowEffect();

		}

	}

	/// <summary>
	/// Steps TextPart2's Red label by 30 per frame and stops once it reaches the Black label's
	/// width.
	/// </summary>
	IEnumerator IncreaseSubDimensionsWidth() { //순수 텍스트가 표시되는 시간

			TextPart2.transform.Find("Red").GetComponent<UILabel>().width += 30;
			
			yield return null;
			if(TextPart2.transform.Find("Red").GetComponent<UILabel>().width < TextPart2.transform.Find("Black").GetComponent<UILabel>().width)
			{
					StartCoroutine(IncreaseSubDimensionsWidth());
			}

	}
}
