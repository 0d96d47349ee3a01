/*
 * Moves this object along a line of points read from TrailLine's children, one iTween leg at a
 * time, and fires effects as it passes marked spots. Each MoveTo names tween as its oncomplete, so
 * tween runs once per leg, acts on currentWaypoint and then advances it. At the last point the
 * chain ends, and a WaypointMove on TweenManager may start its next part. At the points listed in
 * WPspot, taken in order through TextSyncNo, it starts rim-light or organ-alpha loops and appends
 * the next '$' segment of the Select12pm texts, springing the text panels so new lines stay in
 * view.
 */
using UnityEngine;
using System.Collections;

public class InnerEffect : MonoBehaviour {

	public WayPointSpot[] WPspot;
	public int PartsNo;
	public int StartFadePartsNo;
	
	public Transform TrailLine;
	public GameObject TweenManager;
	public Vector3[] path;
	
	public int currentWaypoint;
	public float speed;
	public float fadeSpeed;
	public float delaytime = 0.2f;
	public float SetTwinkleTime = 2.0f;
	public float SetStartFadeTime = 0.1f;
	public string ContentTextName;
	public string OriginTextName;
	
	public Select12pm SelectBtn;

	private float shininess;
	private float alphavalue;
	
	public bool SubEffPart;
	public bool StartPart;

	private GameObject ContentTextObj;
	private GameObject OriginTextObj;
	public int TextSyncNo;
	
	void OnEnable()
	{	
		// Unity runs this after Awake on the same enable, so path is already filled when
		// ResetTween reads path[0].
		ResetTween();
	}
	
	void OnDisable()
	{
		//인자값으로 넘기는 오브젝트의 모든 iTween 기능을 정지.
		iTween.Stop(gameObject);
	}
	
	void Awake()
	{	
		if(TrailLine)
		{
			path = new Vector3[TrailLine.childCount];
			for(int i = 0; i < TrailLine.childCount; i++)
			{
				// Children are looked up by the names "0", "1" and so on, so point i is the child
				// named i, and every child needs such a name.
				path[i] = TrailLine.Find(i.ToString()).position;	
			}
		}

		ResetTween();
	}
	
	IEnumerator OnTriggerEnter(Collider other)
	{
		yield return new WaitForSeconds(1.0f);
		StartCoroutine(TwinklePoint(other.gameObject));
	}
	
	IEnumerator TwinklePoint(GameObject TwPoint)
	{
		// Each pass sets one rim power from PingPong(Time.time*12, 6), which sweeps 0 to 6 and
		// back once a second, then waits a frame and starts a fresh copy of itself.
		shininess = Mathf.PingPong(Time.time * 12, 6);
		TwPoint.tag = "Point";
		TwPoint.GetComponent<Renderer> ().materials[0].SetColor( "_RimColor", Color.white);
		TwPoint.GetComponent<Renderer> ().materials[0].SetFloat ("_RimPower", shininess);
		yield return null;
	
		StartCoroutine(TwinklePoint(TwPoint));
	}

	public void ResetTween()
	{
		transform.position = path[0];
		transform.eulerAngles = new Vector3(0,0,0);
		currentWaypoint = 0;
		TextSyncNo = 0;
	}
	
	IEnumerator TwinkleWait(WayPointSpot Wsp, float Wtime)
	{
		yield return new WaitForSeconds(Wtime);
		// Started by name so that StopTwinkle can stop it with StopCoroutine("TwinkleEffect").
		StartCoroutine("TwinkleEffect", Wsp);
	}
	
	IEnumerator TwinkleEffect(WayPointSpot Wsp)
	{
		shininess = Mathf.PingPong(Time.time * 12, 6);
		for(int i = 0; i < Wsp.TwinkleParts.Length; i++)
		{
			Wsp.TwinkleParts[i].tag = "Point";
			Wsp.TwinkleParts[i].GetComponent<Renderer> ().materials[0].SetColor( "_RimColor", Color.white);
			Wsp.TwinkleParts[i].GetComponent<Renderer> ().materials[0].SetFloat ("_RimPower", shininess);
		}
		yield return null;
	
		StartCoroutine("TwinkleEffect", Wsp);
	}
	
	
	
	IEnumerator TwinkleOrgans(WayPointSpot Wsp)
	{
		// Alpha swings between 0.23 and 0.63. No[i] picks both the BodyColor entry and the
		// material slot, so the two lists must line up for each part.
		alphavalue = Mathf.PingPong(Time.time * 0.3f, 0.4f) + 0.23f;
		for(int i = 0; i < Wsp.TwOrgans.OrgansParts.Length; i++)
		{
			Color Cor = Wsp.TwOrgans.OrgansParts[i].GetComponent<BodyColorSet>().BodyColor[Wsp.TwOrgans.No[i]];
			Wsp.TwOrgans.OrgansParts[i].GetComponent<Renderer> ().materials[Wsp.TwOrgans.No[i]].color = new Color(Cor.r, Cor.g, Cor.b, alphavalue);
		}
		yield return null;
	
		StartCoroutine(TwinkleOrgans(Wsp));
	}
	
	public IEnumerator StopTwinkle()
	{
		StopCoroutine("TwinkleEffect");
		StopCoroutine("TwinkleOff");
		yield return null;
	}

	public void tween()
	{	
		if(!SubEffPart)
		{
			// On the last point, control passes to WaypointMove: while CurrentTweenPartNum is
			// below TweenPartNum, it is raised and TweenStart is called.
			if(currentWaypoint == path.Length-1)
			{
				if(TweenManager.GetComponent<WaypointMove>().CurrentTweenPartNum < TweenManager.GetComponent<WaypointMove>().TweenPartNum)
				{
					TweenManager.GetComponent<WaypointMove>().CurrentTweenPartNum++;
					TweenManager.GetComponent<WaypointMove>().TweenStart();
				}
			}
			
			// Only WPspot[TextSyncNo] is checked, so spots must be sorted by WayPointSpotNo.
			// TextSyncNo stops at the last index.
			if(currentWaypoint == WPspot[TextSyncNo].WayPointSpotNo)
			{
				if(WPspot[TextSyncNo].ShaderChangeCheck)
				{
					StartCoroutine(TwinkleWait(WPspot[TextSyncNo], WPspot[TextSyncNo].WaitTime));
				}
				if(WPspot[TextSyncNo].OrgansCheck)
				{
					StartCoroutine(TwinkleOrgans(WPspot[TextSyncNo]));
				}
				if(WPspot[TextSyncNo].TextNo != "sub")
				{
					// The start part's spot with TextNo "1" clears all three labels and restarts
					// segment numbering at 0.
					if(StartPart && WPspot[TextSyncNo].TextNo == "1")
					{
						SelectBtn.KorRed.text = string.Empty;
						SelectBtn.EngRed.text = string.Empty;
						SelectBtn.OriginRed.text = string.Empty;
						SelectBtn.TextNo = 0;
					}
					
					SelectBtn.KorRed.text = SelectBtn.KorRed.text + SelectBtn.TextKor.text.Split('$')[SelectBtn.TextNo];
					SelectBtn.EngRed.text = SelectBtn.EngRed.text + SelectBtn.TextEng.text.Split('$')[SelectBtn.TextNo];
					int PanelSize = 0;
					if(SelectBtn.KorRed.transform.parent.parent.GetComponent<PopupControl>().FullSize)
					{
						PanelSize = 750;	
					}
					if(!SelectBtn.KorRed.transform.parent.parent.GetComponent<PopupControl>().FullSize)
					{
						PanelSize = 300;	
					}
					int TextHeight = 0;
					if(L_SideMenu.LanguageSet == "kor")
					{
						TextHeight = SelectBtn.KorRed.height;	
					}
					if(L_SideMenu.LanguageSet == "eng")
					{
						TextHeight = SelectBtn.EngRed.height;	
					}
					if(L_SideMenu.LanguageSet == "chn")
					{
						TextHeight = SelectBtn.EngRed.height;	
					}
					// For chn the English label's height is used. A language other than the three
					// leaves TextHeight at 0, which counts as fitting.
					if(TextHeight <= PanelSize)
					{
						SpringPanel.Begin(SelectBtn.KorRed.transform.parent.GetComponent<UIPanel>().cachedGameObject, new Vector3(-548,-640,0), 4);
					}
					
					if(TextHeight > PanelSize)
					{
						// TextSpace is negative. With PanelSize 300 and a height of 500, it is
						// -200, and the panel's y target becomes -640+200 = -440.
						float TextSpace = PanelSize-TextHeight;
					print(PanelSize+" : "+TextHeight);
						SpringPanel.Begin(SelectBtn.KorRed.transform.parent.GetComponent<UIPanel>().cachedGameObject, new Vector3(-548,-640-TextSpace,0), 4);
					}
					
					SelectBtn.OriginRed.text = SelectBtn.OriginRed.text + SelectBtn.TextOrigin.text.Split('$')[SelectBtn.TextNo];
					if(SelectBtn.OriginRed.height <= PanelSize)
					{
						SpringPanel.Begin(SelectBtn.OriginRed.transform.parent.GetComponent<UIPanel>().cachedGameObject, new Vector3(270,-640,0), 4);
					}
					if(SelectBtn.OriginRed.height > PanelSize)
					{
						float OriginSpace = PanelSize-SelectBtn.OriginRed.height ;
						SpringPanel.Begin(SelectBtn.OriginRed.transform.parent.GetComponent<UIPanel>().cachedGameObject, new Vector3(270,-640-OriginSpace,0), 4);
					}
					SelectBtn.TextNo++;					
				}
				if(TextSyncNo < WPspot.Length -1)
				{
					TextSyncNo++;
				}
				
			}
		}

		
		if(currentWaypoint == 0)
		{
			// Leg 0 targets path[0], where ResetTween already put the object, so it only takes up
			// speed seconds.
			iTween.MoveTo(gameObject,iTween.Hash("position",path[currentWaypoint],"axis","xyz", "time",speed,"easetype","linear","oncomplete","tween"));
		}
		
		if(currentWaypoint > 0 && currentWaypoint < path.Length-2)
		{
			iTween.MoveTo(gameObject,iTween.Hash("position",path[currentWaypoint],"axis","xyz", "time",speed,"easetype","linear","oncomplete","tween"));
		}
		else if(currentWaypoint == path.Length-2)
		{
			// The next-to-last step calls MoveTo with time, delay and oncomplete but no position.
			// With 5 points, steps 0 to 2 move to path[0..2], step 3 makes this call and step 4
			// starts nothing.
			iTween.MoveTo(gameObject,iTween.Hash("time",speed,"delay",delaytime,"oncomplete","tween"));
		}
		
		if(currentWaypoint == 1)
		{
			gameObject.GetComponent<TrailRenderer>().enabled = true;
		}
		
		if(currentWaypoint == 10)
		{
			gameObject.layer = 0;
		}
		
		// No tween starts at the last point, so the chain ends here, and the trail is switched off
		// and set to clear black.
		if(currentWaypoint == path.Length -1)
		{
			gameObject.GetComponent<TrailRenderer>().enabled = false;
			gameObject.GetComponent<TrailRenderer>().material.color = new Color(0,0,0,0);	
		}
		currentWaypoint++;
	}	
}
