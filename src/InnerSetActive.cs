/*
 * Fades the objects in Parts one after another when the on-screen FADE OUT button is pressed,
 * swapping every material to Transparent/Diffuse.
 */
using UnityEngine;
using System.Collections;

public class InnerSetActive : MonoBehaviour {
	
	public GameObject[] Parts;
	public bool _SetActive;
	public int PartsNo;
	private Shader shader2;
	public float fadeSpeed;
	
	void Awake()
	{
		shader2 = Shader.Find("Transparent/Diffuse");
	}

	IEnumerator PartSetActive(GameObject PartObj, float alphaFadeValue)
	{
		// Alpha drops by fadeSpeed before it is applied. With fadeSpeed 0.05, a part takes 20
		// frames, then PartsNo moves on and the next part starts again at 1.
		alphaFadeValue -= fadeSpeed;
		for(int i = 0; i < PartObj.GetComponent<Renderer>().materials.Length; i++)
		{
			PartObj.GetComponent<Renderer>().materials[i].shader = shader2;
			PartObj.GetComponent<Renderer>().materials[i].color = new Color(1,1,1, alphaFadeValue);
		}
		yield return null; 
			
		if(alphaFadeValue > 0)
		{
			StartCoroutine(PartSetActive(Parts[PartsNo], alphaFadeValue));
		}
		else if(alphaFadeValue <= 0 && PartsNo < Parts.Length -1)
		{
			PartsNo++;
			StartCoroutine(PartSetActive(Parts[PartsNo], 1.0f));
		}
		else if(alphaFadeValue <= 0 && PartsNo == Parts.Length -1)
		{
			Debug.Log("END");
		}
	}

	void OnGUI()
	{
		if (GUI.Button(new Rect(100,100,100,100), "FADE OUT"))
		{
			// A press during a fade restarts the current part, so only one chain moves PartsNo on.
			StopAllCoroutines();
			StartCoroutine(PartSetActive(Parts[PartsNo], 1.0f));
		}
	}
}
