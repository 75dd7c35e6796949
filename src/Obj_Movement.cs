using UnityEngine;

/// <summary>
/// The idle pulse of a tool that has become usable: a looping scale tween that leaves the position
/// alone. Drag pauses and resumes it; the levels stop it with iTween.Stop.
/// </summary>
public class Obj_Movement : MonoBehaviour
{
	void OnEnable()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("scale", transform.localScale * 1.1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
}
