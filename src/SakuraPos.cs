/*
 * On start, moves the object to posStart's height, keeping its own x and z.
 */
using UnityEngine;

public class SakuraPos : MonoBehaviour 
{
    public Vector3 posStart;

    void Start () 
    {
        transform.position = new Vector3(transform.position.x, posStart.y, transform.position.z);
	}
}
