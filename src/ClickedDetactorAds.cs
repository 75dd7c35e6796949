/*
 * Turns a touch that begins on this object's 2D box collider into a SendMessage call, by method
 * name, on a target object.
 */
using UnityEngine;

public class ClickedDetactorAds : MonoBehaviour {

    public GameObject TragetObject;
    public string SendMessageToTraget;

    /// <summary>
    /// Adds the collider that Update tests against, if it is missing.
    /// </summary>
    void OnEnable()
    {
        if(!gameObject.GetComponent<BoxCollider2D>())
        {
            gameObject.AddComponent<BoxCollider2D>();
        }
    }
    void Update()
    {
        if (Utility.getTouched_Phase2D(0) == TouchPhase.Began)
        {
            if (Utility.isClicked_2D(GetComponent<BoxCollider2D>()))
            {
                if (TragetObject != null)
                {
                    TragetObject.SendMessage(SendMessageToTraget);
                }
            }
        }
    }

}
