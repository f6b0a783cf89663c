/*
 * Flings a debris piece in a random direction with a random spin, and lets the player pass through
 * it after their first contact.
 */
using UnityEngine;

public class DebriScript : MonoBehaviour
{
    //Sets a random vector direction for a "Bursting" effect
    public Vector2 direction;
    public float force;
    public Rigidbody2D rb2D;
    public Collider2D col2D;

    void Start()
    {
        // x and y are each drawn from -1 to 1, so the push can reach about 1.41 times force*10 on
        // a diagonal.
        direction.x = (Random.Range(-1f, 1f));
        direction.y = (Random.Range(-1f, 1f));
        rb2D.AddForce(direction * force * 10);
        transform.rotation = Quaternion.Euler(0,0, Random.Range(0f, 360f));
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            Physics2D.IgnoreCollision(collision.collider, col2D);
        }
    }
}
