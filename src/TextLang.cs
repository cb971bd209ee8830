/*
 * Sets this Text to RusText when the saved language code is 0 and to EngText otherwise, at start
 * and again every physics step, so a changed code shows without reloading.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextLang : MonoBehaviour 
{
    private Text text;
    public string RusText;
    public string EngText;

	void Start () 
    {
        text = GetComponent<Text>();
        if(PlayerPrefs.GetInt("language") == 0)
        {
            text.text = RusText;
        }
        else
        {
            text.text = EngText;
        }
	}

    void FixedUpdate()
    {
        if(PlayerPrefs.GetInt("language") == 0)
        {
            text.text = RusText;
        }
        else
        {
            text.text = EngText;
        }
    }
}
