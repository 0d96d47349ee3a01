using UnityEngine;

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
	/// Shown with the topic's line, so the flow starts again from its first part.
	/// </summary>
	void OnEnable()
	{
		CurrentTweenPartNum = 0;
		TweenStart();
	}

	public void TweenStart()
	{
		TweenParts[CurrentTweenPartNum].gameObject.SetActive(true);
		TweenParts[CurrentTweenPartNum].tween();
	}
}
