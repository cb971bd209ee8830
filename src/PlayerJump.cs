/*
 * Handles the player's charge-and-release jump. Each frame a short linecast near the player's feet
 * tests for ground, picks the standing (P1) or airborne (P2) sprite for the saved skin and sets
 * the static isPlay flag. While the player is grounded and the mouse is held, two sliders
 * oscillate between 0 and 1. On release, the first slider's value times 500 is applied as equal
 * right and up forces, and both sliders reset. The static isfallAud flag, set by PlayerTrigger,
 * makes it play the Fall clip once when sound is on.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PlayerJump : MonoBehaviour 
{
    public GameObject Player;
    public Sprite[] P1;
    public Sprite[] P2;
    public Slider jumpForseSlider;
    public Slider jumpForseSlider2;
    public float sliderForse;
    public float sliderForse2;
    public float force;
    public float time;
    public bool isUpSlider;
    public bool isGameStart;
    public bool isPlayerJump;
    public AudioClip[] Jump;
    public AudioClip Fall;
    public AudioSource aud;
    public static bool isfallAud;
    public static bool isPlay;

	void Start () 
    {
        isfallAud = false;
        isUpSlider = true;
        isGameStart = true;
	}

	void Update () 
    {
        

        Vector2 pos = (Vector2)Player.transform.position + new Vector2(0.02f, -0.79f);
        // Both ends sit 0.2 above pos, so the cast is a horizontal segment 0.6 wide centred on
        // pos; any collider crossing it counts as ground.
        RaycastHit2D hit = Physics2D.Linecast(pos - new Vector2(0.3f, -0.2f), pos + new Vector2(0.3f, 0.2f));

        
        if(hit.collider != null)
        {
            // The saved Skin index must be valid for both P1 and P2.
            Player.GetComponent<SpriteRenderer>().sprite = P1[PlayerPrefs.GetInt("Skin")];
            isPlay = true;
        }
        else
        {
            isPlay = false;
            Player.GetComponent<SpriteRenderer>().sprite = P2[PlayerPrefs.GetInt("Skin")];
        }
        

        if(isGameStart)
        {
            if(hit.collider != null && Input.GetMouseButton(0) && isPlayerJump == false)
            {
                // sliderForse rises at time per second until it passes 1, then falls until it
                // drops below 0.02, ping-ponging; with time 1 a full rise takes about a second.
                if(sliderForse < 1 && isUpSlider == true)
                {
                    sliderForse += time * Time.deltaTime;
                }
                if(isUpSlider == true && sliderForse > 1)
                {
                    isUpSlider = false;
                }
                if(isUpSlider == false && sliderForse < 0.02f)
                {
                    isUpSlider = true;
                }
                if(sliderForse > 0.01f && isUpSlider == false)
                {
                    sliderForse -= time * Time.deltaTime;
                }
                jumpForseSlider.value = sliderForse;

                // The second slider follows the same direction flag at time+0.1 per second but
                // never flips it itself.
                if(sliderForse2 < 1 && isUpSlider == true)
                {
                    sliderForse2 += (time+0.1f) * Time.deltaTime;
                }
                if(sliderForse2 > 0.01f && isUpSlider == false)
                {
                    sliderForse2 -= (time+0.1f) * Time.deltaTime;
                }
                jumpForseSlider2.value = sliderForse2;
            }

            // A jump fires only while isPlay is true this frame; a slider value of 0.6 gives a
            // force of 300 right and 300 up.
            if(Input.GetMouseButtonUp(0) && isPlay == true)
            {
                force = sliderForse * 500;

                Player.GetComponent<Rigidbody2D>().AddForce(Vector2.right * force);
                Player.GetComponent<Rigidbody2D>().AddForce(Vector2.up * force);
                jumpForseSlider.value = 0;
                sliderForse = 0;
                jumpForseSlider2.value = 0;
                sliderForse2 = 0;
                if(GameManager.isFall == false && GameManager.isPause == false && PlayerPrefs.GetInt("BGM") == 0)
                {
                    aud.clip = Jump[UnityEngine.Random.Range(0, Jump.Length)];
                    aud.Play();
                }
            }
            // The flag is cleared here so each PlayerTrigger hit plays the Fall clip once.
            if(isfallAud == true && PlayerPrefs.GetInt("BGM") == 0)
            {
                aud.clip = Fall;
                aud.Play();
                isfallAud = false;
            }
        }
	}

    
}
