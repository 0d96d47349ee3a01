using UnityEngine;

/// <summary>
/// A label's title in each of the three languages; the menus copy the one for the current
/// language into the label.
/// </summary>
public class TitleLanguage : MonoBehaviour {
	public string Eng;
	public string Kor;
	public string Chn;
}
