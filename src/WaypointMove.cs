using UnityEngine;
using System.Collections;

/// <summary>
/// The flow's tween manager: holds the flow's InnerEffect parts in order and starts them one by
/// one; each part's last tween() moves CurrentTweenPartNum on and starts the next.
/// </summary>
public class WaypointMove : MonoBehaviour {
	public InnerEffect[] TweenParts;
	public int CurrentTweenPartNum;

	/// <summary>
	/// The number of the last part.
	/// </summary>
	public int TweenPartNum
	{
		get { return TweenParts.Length - 1; }
	}

	/// <summary>
	/// Shown with the topic's line, so the flow starts again from its first part, one frame later:
	/// the topic resets its texts and every part runs its Awake first.
	/// </summary>
	void OnEnable()
	{
		CurrentTweenPartNum = 0;
		StartCoroutine(FirstTweenStart());
	}

	IEnumerator FirstTweenStart()
	{
		yield return null;
		TweenStart();
	}

	public void TweenStart()
	{
		TweenParts[CurrentTweenPartNum].gameObject.SetActive(true);
		TweenParts[CurrentTweenPartNum].tween();
	}
}
