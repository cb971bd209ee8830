/*
 * When an object tagged Player enters this trigger, its velocity is zeroed and this object is
 * destroyed, so the trigger acts only once.
 */
using UnityEngine;

public class FirstBoard : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D col) 
    {
        if(col.gameObject.tag== "Player")
        {
           col.GetComponent<Rigidbody2D>().isKinematic= true; 
           col.GetComponent<Rigidbody2D>().velocity= new Vector2 (0f,0f);
           col.GetComponent<Rigidbody2D>().isKinematic= false; 
           Destroy(gameObject);
        }
    }
}
