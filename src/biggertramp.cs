/*
 * Spawns a random big-trampoline prefab at a random spot every 15 seconds, starting 5 seconds
 * after Awake. Each one is parented to this object so RESET can clear them all.
 */
using UnityEngine;

public class biggertramp : MonoBehaviour {

    public GameObject[] Bigtramp;
    public static biggertramp instance;

    // Use this for initialization
    void Awake()
    {
        instance = this.gameObject.GetComponent<biggertramp>();        
        startmakingcoins();
       
    }

    

    public void startmakingcoins()
    {
        InvokeRepeating("makeBig", 5f, 15f);
       
    }
    public void RESET()
    {
        for (int i = 0; i < this.gameObject.transform.childCount; i++)
        {
            Destroy(this.transform.GetChild(i).gameObject);
        }
    }

    public void makeBig()
    {
        // X is taken from -2.55 to 2.55 and y from -1.75 to 3. Bigtramp must not be empty.
        GameObject go = Instantiate(Bigtramp[Random.Range(0,Bigtramp.Length)], new Vector3(Random.Range(-2.55f, 2.55f), Random.Range(-1.75f, 3f), 0), Quaternion.identity);
        go.transform.SetParent(this.transform);
    }
}
