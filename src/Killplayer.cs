using UnityEngine;

public class Killplayer : MonoBehaviour
{
    public GameObject panel;
    public static Killplayer instance;

    void Awake()
    {
        instance = this;
    }

    public void Endgamenow()
    {
        // The round is already stopped by the bomb; this shows it on screen.
        panel.SetActive(true);
    }
}
