/*
 * Shows the saved skin's sprite on this Image each physics step; Start publishes the sprite array
 * and the Image as statics.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinMenu : MonoBehaviour 
{
    public Sprite[] skin;
    public static Sprite[] skin2;
    public static Image myskin2;

	void Start () 
    {
        skin2 = skin;
        myskin2 = GetComponent<Image>();
	}
	
	void FixedUpdate () 
    {
        myskin2.sprite = skin2[PlayerPrefs.GetInt("Skin")];
    }
}
