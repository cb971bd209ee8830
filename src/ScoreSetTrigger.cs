/*
 * Adds one pending point to ScorePrev on player entry, then destroys itself so it counts once.
 */
using UnityEngine;

public class ScoreSetTrigger : MonoBehaviour 
{
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Player")
        {
            GameManager.ScorePrev ++;
            Destroy(gameObject);
        }
    }
}
