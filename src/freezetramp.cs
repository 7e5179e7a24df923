using UnityEngine;
using System.Collections;

public class freezetramp : MonoBehaviour
{
    void Start()
    {
        
        Invoke("Selfdestroy", 10);
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        Debug.Log(col.tag);
        if (col.tag == "Player")
        {
            Debug.LogWarning("freez");
            trampoline.instance.ismovable = false;
            // The coroutine runs on the trampoline, so destroying this object can't cut it short.
            trampoline.instance.StartCoroutine(unfreez());
   
   
        }
        // Once the collider is gone, the freeze can't fire twice. The sprite is made invisible
        // until the delayed Destroy.
        Destroy(this.gameObject.GetComponent<Collider2D>());
        Color color = this.gameObject.GetComponent<SpriteRenderer>().color;
        color.a = 0f;
        this.gameObject.GetComponent<SpriteRenderer>().color = color;
        Destroy(this.gameObject,2);
    }
    IEnumerator unfreez() 
    {
        // Uses scaled time, so the freeze lasts 1 s of game time.
        yield return new WaitForSeconds(1f);
        Debug.LogWarning("Unfreez");
        trampoline.instance.ismovable = true;

    }
    void Selfdestroy() 
    {
        Destroy(this.gameObject);
        
    }

}
