using UnityEngine;

/// <summary>
/// Level 8's drag: the tool follows the pointer with the grab offset, as Drag does, so that its
/// colliders meet the teeth and the tray; on release it goes back to where the press began. A tool
/// tagged "checkUpTools" that reaches its drop area (dragValuesContainer) stays there and starts
/// Level_8's PickerWork. A held tool shows its child 0 instead of its own sprite, as Drag's tools
/// do, until a release that started no work; the colour and stamp pens keep their own look.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class plassDrag : MonoBehaviour
{
	private Vector3 offset;
	private Vector3 pressPosition;

	void OnMouseDown()
	{
		pressPosition = transform.position;
		offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
		Hold(true);
		if (GetComponent<iTween>())
		{
			iTween.Pause(gameObject);
		}
	}

	void OnMouseDrag()
	{
		transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f)) + offset;
		dragValuesContainer area = GetComponent<dragValuesContainer>();
		if (transform.tag == "checkUpTools" && area != null)
		{
			if (transform.position.x > area.Gx && transform.position.x < area.Lx && transform.position.y > area.Gy && transform.position.y < area.Ly)
			{
				Destroy(this);
				transform.localPosition = area.pos;
				GameObject.Find("Level_8").GetComponent<Level_8>().StartCoroutine("PickerWork");
			}
		}
	}

	void OnMouseUp()
	{
		transform.position = pressPosition;
		Hold(false);
		if (GetComponent<iTween>())
		{
			iTween.Resume(gameObject);
		}
	}

	void Hold(bool held)
	{
		if (transform.name == "clr" || transform.name == "clr1")
		{
			return;
		}
		GetComponent<SpriteRenderer>().enabled = !held;
		transform.GetChild(0).gameObject.SetActive(held);
	}
}
