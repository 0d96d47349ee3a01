/*
 * One component serves two objects, chosen by transform name: "Background" is scaled to the screen
 * size, and "NowLoading" starts loading scene index 1 asynchronously, then rotates 4 degrees about
 * z each frame.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Loading scene.
/// </summary>
public class LoadingScene : MonoBehaviour
{
	private void Awake()
	{
		if (this.transform.name == "Background")
		{
			ResizeImage ();
		}
	}

	private void ResizeImage()
	{
		this.transform.localScale = new Vector3(Screen.width, Screen.height, this.transform.localScale.z);
	}

	private void Start()
	{
		if (this.transform.name == "NowLoading")
		{
			StartCoroutine (DisplayLoadingScreen());
		}
	}

	IEnumerator DisplayLoadingScreen()
	{
		Application.LoadLevelAsync (1);

		while (true)
		{
			this.transform.Rotate (Vector3.forward * -4);

			yield return null;
		}
	}
}
