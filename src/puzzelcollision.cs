using UnityEngine;

public class puzzelcollision : MonoBehaviour {


    public GameObject nextBtn;
    /// <summary>
    /// Static, so the count is shared by every piece in the scene; Start sets it back to zero, so a
    /// reloaded scene counts from zero.
    /// </summary>
    static int col = 0;
    public int totalCol;
    void Start()
    {
        col = 0;
    }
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
                iTween.MoveTo(nextBtn, iTween.Hash("x", 2.83f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            }
        }
    }
}
