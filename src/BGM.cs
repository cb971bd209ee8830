using UnityEngine;

/// <summary>
/// The menu's background music. "BGM" 0 is sound on, as MainMenu reads it.
/// </summary>
public class BGM : MonoBehaviour 
{
    public static AudioSource music;

    void Start () 
    {
        // Takes the music when the menu opens, so the saved choice holds.
        music = GetComponent<AudioSource>();
        StartMusic();
    }

    public static void StartMusic()
    {
        if(PlayerPrefs.GetInt("BGM") == 0)
        {
            music.Play();
        }
        else
        {
            music.Stop();
        }
    }
}
