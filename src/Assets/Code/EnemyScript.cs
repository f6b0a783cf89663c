using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// currentAI picks the behaviour, either "basic" or "tank". Any other string never starts a
/// coroutine and keeps the HP set in the inspector.
/// </summary>
public class EnemyScript : MonoBehaviour
{
    public string currentAI;
    public int health;
    public GameObject playerObject;
    public bool isAIActive;
    public int AIState;
    public bool stateChosen;
    public bool AIStateRunning;
    public bool movementAngleChosen;
    public float movementAngle;
    public bool behaviorRun;
    public float movementSpeed;
    public GameObject EnemyBullet;
    public GameObject EnemyBulletLarge;
    public GameObject GoldCoin;
    public GameObject SilverCoin;
    public PlayerScript playerScript;
    public Rigidbody2D EnemyRigidbody;

    public const int MOVEA = 1;
    public const int MOVEB = 2;
    public const int SHOOT = 3;

    public int HP;
    public int MAXHP;

    public int currentFloor;

    public TextMesh HPTEXT;
    public string HPSTRING;

    public void Start()
    {
        AIState = 0;
        stateChosen = false;
        AIStateRunning = false;
        behaviorRun = true;
        activateBehavior();

        //Finds the player object and the player script
        playerObject = GameObject.Find("Player Mask");
        playerScript = playerObject.GetComponent<PlayerScript>();

        //Sets the object's hp based on the current floor
        currentFloor = playerScript.currentFloor;

        if (currentAI == "basic")
        {
            // HP scales with floor. On floor 2 a basic enemy gets 6 and a tank gets 20.
            HP = currentFloor * 3;
        }

        if (currentAI == "tank")
        {
            HP = currentFloor * 10;
        }

        MAXHP = HP;
        // health is the live value. Update copies it into HP every frame, so damage must go to
        // health, not HP.
        health = HP;
    }

    public void Update()
    {
        //Quick hack to assign hp to the text
        HP = health;

        //Adds all the strings into a string together to display next to the object
        HPSTRING = "HP: " + HP + " / " + MAXHP;
        HPTEXT.text = HPSTRING;

        //Finds the angle from the player to the enemy
        Vector2 lookDir = playerObject.transform.position - transform.position;

        //Calculates the angle using atan2 from the direction the player is from the enemy
        float angle = Mathf.Atan2(lookDir.y, lookDir.x) * Mathf.Rad2Deg;

        //set the rotation of the player object to face the target
        Quaternion q = Quaternion.Euler(0, 0, angle);
        transform.rotation = Quaternion.Slerp(transform.rotation, q, Time.deltaTime * 10f);

        //If the player is within distance of the object, activate its behavior
        if (Vector2.Distance(playerObject.transform.position, transform.position) < 5f)
        {
            // Called every frame while in range. isAIActive ensures only one behaviour coroutine
            // runs at a time.
            activateBehavior();
        }
        else
        {
            //Out of range: stop the behavior and stand still
            isAIActive = false;
            // Stopping discards the loop's progress. Coming back in range restarts the behaviour
            // from its first step.
            StopAllCoroutines();
            EnemyRigidbody.velocity = Vector3.zero;
        }

        //If the objects gets to 0 hp, Destroy it
        if (health <= 0)
        {
            // The int overload excludes 3, so r is 1 or 2. Exactly one coin drops, gold or silver
            // at even odds.
            int r = Random.Range(1, 3);
            //Coin spawning Code
            if (r == 1)
            {
                Instantiate(GoldCoin, transform.position, transform.rotation);
            }

            if (r == 2)
            {
                Instantiate(SilverCoin, transform.position, transform.rotation);
            }

            //Destroy the object
            Destroy(this.gameObject);
        }
    }

    public void TakeDamage(int damage)
    {
        health -= damage;
    }

    public void activateBehavior() //Choose a behavior based on the string input
    {
        if (isAIActive == false)
        {
            if (currentAI == "basic")
            {
                StartCoroutine(BasicBehavior());
                isAIActive = true;
            }

            if (currentAI == "tank")
            {
                StartCoroutine(TankBehavior());
                isAIActive = true;
            }
        }
    }

    IEnumerator BasicBehavior()
    {
        while (behaviorRun == true)
        {
            if (AIState >= 4)
            {
                // A basic pass adds 4 and a tank pass adds 2. Once AIState reaches 4, it goes back
                // to 1 at the top of the next pass.
                AIState = MOVEA;
            }

            AIStateRunning = true;
            movementAngleChosen = false;
            ActionMovementA();
            yield return new WaitForSeconds(Random.Range(0.3f, 0.7f));
            // Velocity is zeroed before each shot, so the enemy stands still while firing.
            EnemyRigidbody.velocity = Vector3.zero;
            ActionShoot();
            yield return new WaitForSeconds(Random.Range(0.3f, 0.7f));
            AIStateRunning = true;
            movementAngleChosen = false;
            ActionMovementB();
            yield return new WaitForSeconds(Random.Range(0.3f, 0.7f));
            EnemyRigidbody.velocity = Vector3.zero;
            ActionShoot();
        }
    }

    public void ActionMovementA()
    {
        if (movementAngleChosen == false)
        {
            // Rotating "up" by 0 to 180 degrees about z points into the left half. For example, 90
            // gives (-movementSpeed, 0).
            movementAngle = (Random.Range(0f, 180f));
            Quaternion q = Quaternion.Euler(0, 0, movementAngle);
            EnemyRigidbody.velocity = (q * (Vector3.up * movementSpeed));
            AIState += 1;
            AIStateRunning = false;
            movementAngleChosen = false;
        }
    }

    public void ActionMovementB()
    {
        if (movementAngleChosen == false)
        {
            // 180 to 360 covers the right half, so a basic enemy alternates sides between its two
            // moves.
            movementAngle = (Random.Range(180f, 360f));
            Quaternion q = Quaternion.Euler(0, 0, movementAngle);
            EnemyRigidbody.velocity = (q * (Vector3.up * movementSpeed));
            AIState += 1;
            AIStateRunning = false;
            movementAngleChosen = false;
        }
    }

    public void ActionShoot()
    {
        AIState += 1;
        // The bullet copies the enemy's rotation, which the slerp in Update keeps turning toward
        // the player.
        Instantiate(EnemyBullet, transform.position, transform.rotation);
        AIStateRunning = false;
    }

    IEnumerator TankBehavior()
    {
        while (behaviorRun == true)
        {
            if (AIState >= 4)
            {
                AIState = MOVEA;
            }

            // The tank waits 0.5 s, drifts for 1 s, then fires one large bullet. Its velocity is
            // never zeroed here, so it keeps drifting while it shoots.
            yield return new WaitForSeconds(0.5f);

            TankMoveA();

            yield return new WaitForSeconds(1f);

            TankShoot();
        }
    }

    public void TankMoveA()
    {
        movementAngle = (Random.Range(0f, 180f));
        Quaternion q = Quaternion.Euler(0, 0, movementAngle);
        EnemyRigidbody.velocity = (q * (Vector3.up * movementSpeed));
        AIState += 1;
    }

    public void TankShoot()
    {
        AIState += 1;
        Instantiate(EnemyBulletLarge, transform.position, transform.rotation);
        AIStateRunning = false;
    }
}
