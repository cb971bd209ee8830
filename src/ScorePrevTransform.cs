/*
 * Animates the "+N" popup for banked points. While the static startPrev flag is set, the text
 * rises 70 units per second until step reaches 0, then resets ScorePrev, hides itself and returns
 * to -55.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScorePrevTransform : MonoBehaviour 
{
    public float step;
    public static bool startPrev;

	void Start () 
    {
        GetComponent<Text>().enabled = false;
	}

    void Update()
    {
        if(startPrev == true)
        {
            GetComponent<Text>().enabled = true;
            GameManager.ScoreTextPrevStatic.text = "+" + GameManager.ScorePrev.ToString();
            // Starting from -55, step reaches 0 in about 0.79 seconds.
            if(step < 0)
            {
                step += 70 * Time.deltaTime;

                GetComponent<RectTransform>().localPosition = new Vector3(0, step, 0);
            }
            else
            {
                GameManager.ScorePrev = 0;
                GetComponent<Text>().enabled = false;
                GetComponent<RectTransform>().localPosition = new Vector3(0, -55, 0);
                step = -55;
                startPrev = false;
            }
        }
    }

    
}
