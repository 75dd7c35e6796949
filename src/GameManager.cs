using UnityEngine;

/// <summary>
/// State shared by the scenes: whether an ad check is due, whether a level has just ended, and
/// where the tool being dragged was picked up (Drag sends it back there on release).
/// </summary>
public class GameManager
{
	public static readonly GameManager Instance = new GameManager();

	public bool AdsCheck;
	public bool myGameEndBool;
	public Vector3 is_old_position;
}
