using UnityEngine;

public class puzzelcollision : MonoBehaviour {


    public GameObject nextBtn;
    /// <summary>
    /// Static, so the count is shared by every piece in the scene and survives reloads until it
    /// reaches totalCol.
    /// </summary>
    static int col = 0;
    public int totalCol;
    void OnTriggerEnter2D(Collider2D oth)
    {
      // A piece only counts when the other collider has the same object name as this slot.
      if(name==oth.gameObject.name)
        {
            gameObject.GetComponent<SpriteRenderer>().enabled=true;
            oth.gameObject.SetActive(false);
            col++;
            if(totalCol == col)
            {
                print("here");
                // Reset before the tween so the next level starts counting from zero.
                col = 0;
                iTween.MoveTo(nextBtn.gameObject, iTween.Hash("x", 2.83f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            }
        }
    }
}
