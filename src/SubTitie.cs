/*
 * On enable, rebuilds the sprite name from its first three underscore-separated parts plus the
 * current language suffix, so "a_b_c_x" becomes "a_b_c_" followed by the suffix; names with fewer
 * than three parts throw.
 */
using UnityEngine;

public class SubTitie : MonoBehaviour {

	void OnEnable()
	{
		string[] tempname = gameObject.GetComponent<UISprite>().spriteName.Split('_');

		gameObject.GetComponent<UISprite>().spriteName = tempname[0] + "_" + tempname[1] + "_"+ tempname[2] + "_" + L_SideMenu.LanguageSet;
	}
}
