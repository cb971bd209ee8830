/*
 * Keeps this object level with the player along X, plus a fixed OffsetX, while its own Y and Z
 * stay unchanged.
 */
using UnityEngine;

public class CamFollow : MonoBehaviour
{
    public GameObject Player;
    public float OffsetX;

    private void FixedUpdate() 
    {
        gameObject.transform.position= new Vector3(Player.transform.position.x+OffsetX, gameObject.transform.position.y, gameObject.transform.position.z);
    }
}
