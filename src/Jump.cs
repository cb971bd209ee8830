/*
 * Charges a jump while the left mouse button is held, growing force by 300 per second. On release
 * it pushes the body equally right and up, then resets the charge.
 */
using UnityEngine;

public class Jump : MonoBehaviour
{
    public float upspeed;
    public float force;

    private void Start() 
    {
        
    }
    private void Update() 
    {
        if(Input.GetMouseButton(0))
        {
            force+= 300f*Time.deltaTime;
            GetComponent<Rigidbody2D>().isKinematic= false;
        }
        if(Input.GetMouseButtonUp(0))
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.right*force);
            GetComponent<Rigidbody2D>().AddForce(Vector2.up*force);
            force= 0;
        }
    }
}
