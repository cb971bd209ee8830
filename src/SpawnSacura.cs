/*
 * Activates one randomly chosen sakura object; the int Range upper bound is exclusive.
 */
using System;
using UnityEngine;

public class SpawnSacura : MonoBehaviour 
{
    public GameObject[] sakura;

    void Start () 
    {
        int sakuranumb = UnityEngine.Random.Range(0, sakura.Length);
        sakura[sakuranumb].SetActive(true);
    }
}
