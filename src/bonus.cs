/*
 * Pickup that adds 10 to 100 pending points in steps of ten, since Range(1, 11) yields 1 to 10.
 */
using System;
using UnityEngine;

public class bonus : MonoBehaviour 
{

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Player")
        {
            int random = UnityEngine.Random.Range(1, 11);
            GameManager.ScorePrev += random * 10;
            Destroy(gameObject);
        }
    }

}
