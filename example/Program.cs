// The example host: it does the engine's part for the scripts in src/. It builds the scenes, starts
// in the menu, and turns each typed line into the player's input:
//   hold N          the mouse button is held for N frames and released on the next
//   wait N          N frames with no input
//   OBJECT METHOD   a button press: METHOD is sent to the active object named OBJECT
// One frame runs after each line; then it prints what the screen shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scenes.Register();
SceneManager.LoadScene(1);
Console.WriteLine(Play.Run("wait 0"));
string line;
while((line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    Console.WriteLine(Play.Run(line));
}

public static class Play
{
    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if(words.Length < 2)
        {
            return "? " + line;
        }
        if(words[0] == "hold" || words[0] == "wait")
        {
            Input.held = words[0] == "hold";
            for(int i = int.Parse(words[1]); i > 0; i--)
            {
                Host.Frame();
            }
            Input.released = Input.held;
            Input.held = false;
        }
        else
        {
            GameObject.Find(words[0])?.SendMessage(words[1]);
        }
        Host.Frame();
        return Screen();
    }

    /// <summary>
    /// Each active UI object by name, with the text, slider value or sprite that it shows.
    /// </summary>
    public static string Screen()
    {
        return Application.loadedLevelName + ": " + string.Join(" | ", GameObject.Live<RectTransform>().Select(ui => Show(ui.gameObject)));
    }

    static string Show(GameObject ui)
    {
        Text text = ui.GetComponent<Text>();
        Slider slider = ui.GetComponent<Slider>();
        Image image = ui.GetComponent<Image>();
        return ui.name + (text != null && text.enabled ? " \"" + text.text + "\"" : "")
            + (slider != null ? " " + slider.value.ToString("0.00") : "")
            + (image != null && image.sprite != null ? " [" + image.sprite.name + "]" : "");
    }
}
