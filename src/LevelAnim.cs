/*
 * Slides the next level button into view at scene start, after pushing the earlier ones off to the
 * left.
 */
using UnityEngine;

public class LevelAnim : MonoBehaviour {
    public static int levelNext=1;
	// Use this for initialization
	void Start () {
        if (levelNext != 1)
        {
            // With levelNext 3, buton1 and buton2 are set to x -9.6 and buton3 moves to x 0 over
            // 0.3 seconds; with levelNext 1 nothing moves.
            for (int i = 1; i < levelNext; i++)
            {
                GameObject.Find("buton" + i).transform.position = new Vector3(-9.6f, GameObject.Find("buton" + i).transform.position.y, GameObject.Find("buton" + i).transform.position.z);
            }

            iTween.MoveTo(GameObject.Find("buton" + levelNext), iTween.Hash("x", 0f, "Delay", 0f, "time", 0.3f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.none, "oncomplete", string.Empty, "oncompletetarget", gameObject));
        }

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
