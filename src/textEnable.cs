/*
 * Counts a Text and its mirror textBar down from startVal at five per second, restarting at zero,
 * until i_wait seconds pass. It then blanks both and shows value followed by result 0.3 s later.
 */
using UnityEngine;
using UnityEngine.UI;
public class textEnable : MonoBehaviour {
	public int startVal;
	public int endVal;
	float val;
	int result;
	float waitingVal;
	public float i_wait;
	public bool b_start;
	public string value;
	public Text textBar;
	void OnEnable () {
		// The int overload excludes its maximum, so endVal 10 and startVal 50 give a result from
		// 10 to 49.
		result = Random.Range (endVal, startVal);
		waitingVal = 0;
		b_start = false;
		val = startVal;
		gameObject.GetComponent<Text>().text = "" + value + startVal;
		textBar.text = "" + value + startVal;
	}


	void Update () {
		waitingVal += Time.deltaTime;
		if(!b_start)
		{
			if(val > 0)
			{
				val -= (Time.deltaTime * 5);
				gameObject.GetComponent<Text>().text = "" + value + (int)val;
				textBar.text = "" + value + (int)val;
			}
			else
			{
				val = startVal;
			}
			if(waitingVal >= i_wait)
			{
				b_start = true;
				gameObject.GetComponent<Text>().text = "";
				textBar.text = "";
				Invoke("showText",0.3f);
			}
		}
	}
	void showText()
	{
		gameObject.GetComponent<Text>().text = "" + value + result;
		textBar.text = "" + value + result;
	}
}
