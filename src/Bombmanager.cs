/*
 * Spawns a random bomb prefab at a random spot every 15 seconds, starting 5 seconds after Awake.
 * Each bomb is parented to this object so RESET can clear them all.
 */
using UnityEngine;

public class Bombmanager : MonoBehaviour {

    public GameObject[] Bomb;
    public static Bombmanager instance;

    // Use this for initialization
    void Awake()
    {
        instance = this.gameObject.GetComponent<Bombmanager>();        
        startmakingcoins();
       
    }

    

    public void startmakingcoins()
    {
        InvokeRepeating("makeBombs", 5f, 15f);
       
    }
    public void RESET()
    {
        for (int i = 0; i < this.gameObject.transform.childCount; i++)
        {
            Destroy(this.transform.GetChild(i).gameObject);
        }
    }

    public void makeBombs()
    {
        // The integer Random.Range excludes its maximum, so any index from 0 to Length-1 can be
        // picked. Bomb must not be empty.
        GameObject go = Instantiate(Bomb[Random.Range(0,Bomb.Length)], new Vector3(Random.Range(-2.55f, 2.55f), Random.Range(-1.75f, 3f), 0), Quaternion.identity);
        go.transform.SetParent(this.transform);
    }
}
