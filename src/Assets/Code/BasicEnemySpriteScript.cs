using UnityEngine;

/// <summary>
/// Turns this sprite toward the "Player Mask" object each physics step and eases in rather than
/// snapping.
/// </summary>
public class BasicEnemySpriteScript : MonoBehaviour
{

    //Finds the player and creates a varible to track it
    public GameObject playerObject; 
    
    // Start is called before the first frame update
    void Start()
    {
        // Needs a scene object named exactly "Player Mask", or playerObject stays null and every
        // FixedUpdate throws.
        playerObject = GameObject.Find("Player Mask");
        
    }

    private void FixedUpdate()
    {
         //Finds the angle from the player to the enemy
        Vector2 lookDir = playerObject.transform.position - transform.position;

        //Calculates the angle using atan2 from the direction the player is from the enemy
        float angle = Mathf.Atan2(lookDir.y, lookDir.x) * Mathf.Rad2Deg;

        //set the rotation of the player object to face the target
        Quaternion q = Quaternion.Euler(0, 0, angle);
        // Inside FixedUpdate, Time.deltaTime is the fixed step, so with the default 0.02 s each
        // step turns a fifth of the remaining angle.
        transform.rotation = Quaternion.Slerp(transform.rotation, q, Time.deltaTime * 10f);
    }

}
