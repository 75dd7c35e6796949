using UnityEngine;

// if you want to decrease images, add this script to your required image.
public class AlphaDown : MonoBehaviour {
	void OnEnable () {
		gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1.0f);
	}
	void Update () {
		if(gameObject.GetComponent<SpriteRenderer> ().color.a <= 1)
		{
			print("Inif");
			// Takes the alpha of the "teethdust" sprite minus 0.01, so this sprite follows that
			// object rather than fading on its own.
			gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, GameObject.Find("teethdust").GetComponent<SpriteRenderer> ().color.a - 0.01f);
		}
		else{
						print("InElse");
				}
	}
}
