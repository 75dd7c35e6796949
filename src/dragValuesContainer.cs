using UnityEngine;

/// <summary>
/// Start and Update are empty, so these values change only when another script writes them.
/// </summary>
public class dragValuesContainer : MonoBehaviour {
	//containter class to transfer data between two classes
	//local update positions (x and y)
	public float Gx ;
	public float Lx;
	public float Gy;
	public float Ly;
	public Vector3 pos;
	public int i_val;
	public bool rect2cont;
	public Vector3 oldPs;
	public Vector3 newPs;
	 
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
