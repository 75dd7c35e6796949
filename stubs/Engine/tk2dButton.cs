// Stand-in for 2D Toolkit's tk2dButton: a press on its collider while it is enabled sends
// messageName with itemNumber to targetObject. Written from what src/ calls.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = "";
	public int itemNumber;

	void OnMouseDown()
	{
		if (targetObject != null && messageName.Length > 0) targetObject.SendMessage(messageName, itemNumber);
	}
}
