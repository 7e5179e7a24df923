/*
 * Every 15 seconds, after a 5-second delay, spawns a randomly chosen ice prefab at a random point,
 * parented here so RESET can destroy them all.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class icemanager : MonoBehaviour
{
    public GameObject[] Icepowerup;
    public static icemanager instance;


    void Awake()
    {
        instance = gameObject.GetComponent<icemanager>();
        startmakingcoins();
    }

    public void startmakingcoins()
    {
        // The method is looked up by its name string, so renaming makeFreeze stops spawning
        // without any compile error.
        InvokeRepeating("makeFreeze", 5, 15);
    }

    public void RESET()
    {
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
           
            Destroy(transform.GetChild(i).gameObject);
        }
    }

    public void makeFreeze()
    {
        // The int Range excludes its maximum, so the index stays inside Icepowerup.
        GameObject t = Instantiate(Icepowerup[UnityEngine.Random.Range(0, Icepowerup.Length)], new Vector3(UnityEngine.Random.Range(-2.55f, 2.55f), UnityEngine.Random.Range(-1.75f, 3), 0), Quaternion.identity);
        t.transform.SetParent(transform);
    }
}
