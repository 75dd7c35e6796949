using UnityEngine;

public class ActiveThisInScene : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}

    public GameObject TopGames;

	// Update is called once per frame
	void Update () {
        // Checked every frame, so TopGames stays hidden in every scene with index above 1.
        if (Application.loadedLevel > 1)
        {
            TopGames.SetActive(false);            
        }
	}
}
