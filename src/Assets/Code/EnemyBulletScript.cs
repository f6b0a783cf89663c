/*
 * Drives an enemy bullet. It flies along its own right axis at BulletSpeed and removes itself
 * LifeTime seconds after spawning. When it enters a trigger tagged Player, it deals damage, adds
 * to the camera shake and destroys itself. Walls and breakable walls only destroy it.
 */
using UnityEngine;

public class EnemyBulletScript : MonoBehaviour
{

    public GameObject playerObject;
    public float BulletSpeed;
    public float Distance;
    public LayerMask whatIsSolid;
    public int damage;
    public int LifeTime;
    public float angle;
    public CameraShakeScript camShakeScript;
    public bool isLarge;

    public Vector2 upRayL;
    public Vector2 downRayL;

    void Start()
    {
        playerObject = GameObject.Find("Player Mask");

        // The method is named by string, so renaming DestroyProjectile stops the timed removal
        // without a compile error; LifeTime is whole seconds because the field is an int.
        Invoke("DestroyProjectile", LifeTime);

        camShakeScript = GameObject.Find("Main Camera").GetComponent<CameraShakeScript>();
    }

    /// <summary>
    /// Translate works in local space, so Vector2.right follows the rotation the bullet was spawned
    /// with; each frame it moves BulletSpeed times deltaTime, for example 8 × 1/60 ≈ 0.13 units.
    /// </summary>
    void Update()
    {
        angle = transform.eulerAngles.z;

        RaycastHit2D hitInfo = Physics2D.Raycast(transform.position, transform.right, Distance, whatIsSolid.value);
        RaycastHit2D hitInfoL = Physics2D.Raycast(transform.position, -transform.right, Distance, whatIsSolid.value);
        RaycastHit2D hitInfoUpL = Physics2D.Raycast(upRayL, transform.up, Distance, whatIsSolid.value);
        RaycastHit2D hitInfoDownL = Physics2D.Raycast(downRayL, -transform.up, Distance, whatIsSolid.value);

        Debug.DrawRay(transform.position, transform.right, Color.red);

        upRayL = transform.position;
        downRayL = transform.position;

        //Moves the bullet forward
        transform.Translate(Vector2.right * BulletSpeed * Time.deltaTime);

    }

    public void OnTriggerEnter2D(Collider2D hitInfo)
    {
        // These are separate ifs, not else-ifs, but a collider carries one tag, so at most one
        // branch runs per contact.
        if (hitInfo.tag != null)
        {
            //If the bullet hits the player
            if (hitInfo.CompareTag("Player"))
            {
                Debug.Log("Player has been hit");
                hitInfo.GetComponent<PlayerScript>().TakeDamage(damage); //Takes damage from the player
                camShakeScript = GameObject.Find("Main Camera").GetComponent<CameraShakeScript>();
                // Adds 0.075 s of shake; CameraShakeScript caps the total at 0.25 s, so hits in
                // quick succession stack only up to that.
                camShakeScript.shakeDuration += 0.075f;
                DestroyProjectile(); //destroys the bullet
            }

            //If the bullet hits a wall
            if (hitInfo.CompareTag("Wall"))
            {
                Debug.Log("wall has been collided with a bullet");
                DestroyProjectile(); //destroys the bullet
            }

            //If the bullet hits a breakable wall
            if (hitInfo.CompareTag("Breakable Wall"))
            {
                Debug.Log("wall has been collided with a bullet");
                DestroyProjectile(); //destroys the bullet
            }

        }
    }
    /// <summary>
    /// Reached both from Invoke at the end of LifeTime and from a hit; Destroy takes effect at the
    /// end of the frame, so code after the call in the same frame still runs.
    /// </summary>
    void DestroyProjectile()
    {
        //Destroys the object
        Destroy(gameObject);
    }
}
