using UnityEngine;

public class trampoline : MonoBehaviour
{
    public float speed = 5f;
    public bool ismovable = true;
    public static trampoline instance;

    void Start()
    {
        // Start only runs once setlocaleplayer has enabled this component on the local player.
        instance = this;
    }

    void Update()
    {
        // Moves sideways by the horizontal input, unless a bomb or a freeze power-up blocked it.
        if (ismovable)
        {
            transform.position += new Vector3(Input.GetAxis("Horizontal") * speed * Time.deltaTime, 0, 0);
        }
    }
}
