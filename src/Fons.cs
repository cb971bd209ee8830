using UnityEngine;

public class Fons : MonoBehaviour
{
    public GameObject S1;
    public GameObject S2;
    public float time;
    float i;
    float j;
    bool up;

    /// <summary>
    /// S1 starts hidden and S2 fully shown, so the two fade opposite each other.
    /// </summary>
    private void Start() 
    {
        i=0;
        j=1;
        S1.GetComponent<SpriteRenderer>().color= new Color(255,255,255,i);
        S2.GetComponent<SpriteRenderer>().color= new Color(255,255,255,j);
    }
    private void Update() 
    {
        // Only S1's alpha flips the direction, between 0.1 and 1; S2 just follows. With time =
        // 0.5, one swing takes about 1.8 seconds.
        if(up)
        {
            if(i<1)
            {
                i+=time*Time.deltaTime;
                S1.GetComponent<SpriteRenderer>().color= new Color(255,255,255,i);
            }
            else
            {
                up= false;
            }
            if(j>0.1f)
            {
                j-=time*Time.deltaTime;
                S2.GetComponent<SpriteRenderer>().color= new Color(255,255,255,j);
            }
        }
        else
        {
            if(i>0.1f)
            {
                i-=time*Time.deltaTime;
                S1.GetComponent<SpriteRenderer>().color= new Color(255,255,255,i);
            }
            else
            {
                up= true;
            }
            if(j<1)
            {
                j+=time*Time.deltaTime;
                S2.GetComponent<SpriteRenderer>().color= new Color(255,255,255,j);
            }
        } 
    }
}
