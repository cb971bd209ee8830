using System;
using UnityEngine;

public class Platform : MonoBehaviour 
{
    public float yMax;
    public float yMin;

	void Start () 
    {
        // y is picked once at spawn, within yMin..yMax, and z is forced to 0.
        transform.position = new Vector3(transform.position.x, UnityEngine.Random.Range(yMin, yMax), 0);
	}
	
	void FixedUpdate () 
    {
        // Removed once more than 10 units behind the camera's x.
        if(transform.position.x + 10 < Camera.main.transform.position.x)
        {
            Destroy(gameObject);
        }
	}
}
