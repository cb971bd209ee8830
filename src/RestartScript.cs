/*
 * When the player enters, plays the fall clip if BGM is 0 and sets GameManager's isGameStop and
 * isFall flags.
 */
using UnityEngine;

public class RestartScript : MonoBehaviour 
{
    public AudioSource aud;
    public AudioClip fall;

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Player")
        {
            if(PlayerPrefs.GetInt("BGM") == 0)
            {
                aud.clip = fall;
                aud.Play();
            }
            GameManager.isGameStop = true;
            GameManager.isFall = true;
        }
    }
}
