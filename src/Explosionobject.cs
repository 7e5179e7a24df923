/*
 * Makes an explosion object that removes itself after 3 seconds. If a Player-tagged collider
 * enters its trigger, it ends the game by freezing the trampoline, pausing time, stopping every
 * player and calling Killplayer's end routine.
 */
using UnityEngine;

public class Explosionobject : MonoBehaviour
{
    void Start()
    {
      
        Invoke("Selfdestroy", 3);
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        Debug.Log(col.tag);
        if (col.tag == "Player")
        {
            Debug.LogWarning("Game Over");
            trampoline.instance.ismovable = false;
            Time.timeScale = 0;
            foreach (GameObject player in GameObject.FindGameObjectsWithTag("Player"))
            {
                // Untagging the players keeps any other explosion from firing the game-over path a
                // second time.
                player.tag = "Untagged";
                player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            }
            Killplayer.instance.Endgamenow();

        }
        // Any contact, player or not, removes the collider and hides the sprite, then destroys the
        // object after 2 seconds.
        Destroy(this.gameObject.GetComponent<Collider2D>());
        Color color = this.gameObject.GetComponent<SpriteRenderer>().color;
        color.a = 0f;
        this.gameObject.GetComponent<SpriteRenderer>().color = color;
        Destroy(this.gameObject,2);
    }

    void Selfdestroy() 
    {
        Destroy(this.gameObject);
        
    }

}
