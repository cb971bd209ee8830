/*
 * Trigger that fires on player entry: it banks the pending ScorePrev into ScoreS, starts the score
 * popup, requests the fall sound, zeroes the player's velocity and destroys itself so it fires
 * once.
 */
using UnityEngine;

public class PlayerTrigger : MonoBehaviour 
{
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Player")
        {
            GameManager.ScoreS += GameManager.ScorePrev;
            ScorePrevTransform.startPrev = true;
            PlayerJump.isfallAud = true;
            col.GetComponent<Rigidbody2D>().isKinematic = true;
            col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            col.GetComponent<Rigidbody2D>().isKinematic = false;
            Destroy(gameObject);
        }
    }
}
