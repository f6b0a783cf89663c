using UnityEngine;

public class BreakableWallScript : MonoBehaviour
{
    public int HP;
    public GameObject debris;
    public Vector3 currentPos;
    public Quaternion debrisRotation;
    public SpriteRenderer spriteRenderer;

    public float radius = 5f;
    public float power = 10f;

    void Update()
    {
        currentPos = transform.position;

        //When the object is damaged, change its color to make it darker
        if (HP >= 3f)
        {
            // HP is an int. At 3 or above it keeps the lightest tint, and 2 and 1 darken it step
            // by step.
            spriteRenderer.color = new Color(.9f, .9f, 0.9f);
        }

        if (HP == 2f)
        {
            spriteRenderer.color = new Color(.7f, .7f, 0.7f);
        }

        if (HP == 1f)
        {
            spriteRenderer.color = new Color(.6f, .6f, 0.6f);
        }


        //On death, instantiate debris in 4 seperate directions and destroy the wall
        if (HP < 1f)
        {
            // All four use the same rotation, and each DebriScript picks its own random push
            // direction in its own Start.
            Instantiate(debris, currentPos, debrisRotation);
            Instantiate(debris, currentPos, debrisRotation);
            Instantiate(debris, currentPos, debrisRotation);
            Instantiate(debris, currentPos, debrisRotation);

            // HP below 1 triggers this, including negative HP from overkill. It only happens once
            // because the object is gone by the next frame.
            Destroy(this.gameObject);
        }
    }
    public void TakeDamage(int damage)
    {
        // Damage shows up in the next Update, so the tint and death checks lag by one frame.
        HP -= damage;
    }
}
