/*
 * Places and scales this object at Awake by matching the exact screen width against three fixed
 * lists, and sets shared layout values in PopupControl, TextFlow and an optional panel tween. A
 * width in none of the lists leaves everything as set in the scene. Any object named FullWindow
 * deactivates itself whatever the width.
 */
using UnityEngine;

public class ScreenPositionSet : MonoBehaviour {
	
	public float X_GalS3;
	public float Y_GalS3;
	public float scalX_s3;
	public float scalY_s3;
	public float X_5to8;
	public float Y_5to8;
	public float scalX_5to8;
	public float scalY_5to8;
	public float X_3to5;
	public float Y_3to5;
	public float scalX_3to5;
	public float scalY_3to5;
	public float X_iphone4;
	public float Y_iphone4;
	public float scalX_iphone4;
	public float scalY_iphone4;
	public GameObject Panel;	

	void Start () {
	
	}
	
	/// <summary>
	/// Awake comes before any Start in the scene, so the static layout values are set by the time
	/// those run.
	/// </summary>
	void Awake()
	{
		//GalaxyS3, medium HD - 720x1280
		if(Screen.width == 540 || Screen.width == 720 || Screen.width == 1080 || Screen.width == 1440)
		{
			transform.localPosition = new Vector3(X_GalS3, Y_GalS3, 0);
			// A zero X scale means keep the scene scale; the Y scale is then ignored as well.
			if(scalX_s3 != 0)
		    	transform.localScale = new Vector3(scalX_s3, scalY_s3, transform.localScale.z);
			
			PopupControl.BrDefaultValue = -1344;
			TextFlow.ScrollPosY = -306.5f;
			// Panel is optional but needs a TweenPosition; only the target y of the tween changes.
			if(Panel) Panel.GetComponent<TweenPosition>().to.y = -550;
		}
		
		if(Screen.width == 800 || Screen.width == 1200 || Screen.width == 1600)
		{
			transform.localPosition = new Vector3(X_5to8, Y_5to8, 0);
			if(scalX_5to8 != 0)
		    	transform.localScale = new Vector3(scalX_5to8, scalY_5to8, transform.localScale.z);
			
			PopupControl.BrDefaultValue = -1216;
			TextFlow.ScrollPosY = -243f;
			if(Panel) Panel.GetComponent<TweenPosition>().to.y = -500;
		}
		
		if(Screen.width == 480 || Screen.width == 768 || Screen.width == 600)
		{
			transform.localPosition = new Vector3(X_3to5, Y_3to5, 0);
			if(scalY_3to5 != 0)
		    	transform.localScale = new Vector3(scalY_3to5, scalY_3to5, transform.localScale.z);
			
			PopupControl.BrDefaultValue = -1243;
			TextFlow.ScrollPosY = -254.7f;
			if(Panel) Panel.GetComponent<TweenPosition>().to.y = -510;
		}
		
		//for Windows Builder
		if(transform.name == "FullWindow")
			gameObject.SetActive(false);
	}
}
