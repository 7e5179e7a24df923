/*
 * Logs the first GameObject in a list assigned to this component.
 */
using System.Collections.Generic;
using UnityEngine;


public class TEST : MonoBehaviour 
{
    public List<GameObject> Gameobjs;

    public void shuffle()
    {
        Debug.Log(Gameobjs[0]);
        
    }
}
