/*
 * Cross-fades two sprites back and forth: while S1's alpha rises S2's falls, and the reverse. Only
 * S1's alpha flips the direction: it turns when S1 reaches 1 or drops to 0.1.
 */
using UnityEngine;

public class Fons : MonoBehaviour
{
    public GameObject S1;
    public GameObject S2;
    /// <summary>
    /// Fade rate in alpha units per second. Each frame, every alpha that moves changes by
    /// time*Time.deltaTime.
    /// </summary>
    public float time;
    float alpha1;
    float alpha2;
    bool up;

    private void Start() 
    {
        alpha1=0;
        alpha2=1;
        S1.GetComponent<SpriteRenderer>().color= new Color(255,255,255,alpha1);
        S2.GetComponent<SpriteRenderer>().color= new Color(255,255,255,alpha2);
    }
    private void Update() 
    {
        // With time = 0.5, S1 needs about 1.8 s to climb from 0.1 to 1. S2 simply follows until it
        // hits its own limit.
        if(up)
        {
            if(alpha1<1)
            {
                // Alpha can overshoot 1 by one frame's step before the else branch flips the
                // direction.
                alpha1+=time*Time.deltaTime;
                S1.GetComponent<SpriteRenderer>().color= new Color(255,255,255,alpha1);
            }
            else
            {
                up= false;
            }
            if(alpha2>0.1f)
            {
                alpha2-=time*Time.deltaTime;
                S2.GetComponent<SpriteRenderer>().color= new Color(255,255,255,alpha2);
            }
        }
        else
        {
            if(alpha1>0.1f)
            {
                alpha1-=time*Time.deltaTime;
                S1.GetComponent<SpriteRenderer>().color= new Color(255,255,255,alpha1);
            }
            else
            {
                up= true;
            }
            if(alpha2<1)
            {
                alpha2+=time*Time.deltaTime;
                S2.GetComponent<SpriteRenderer>().color= new Color(255,255,255,alpha2);
            }
        } 
    }
}
