using UnityEngine;

/// <summary>
/// Each fixed step covers 2% of the remaining gap to the player, so a coin 10 units away moves 0.2.
/// It eases in and is collected by the trigger.
/// </summary>
public class CoinScript : MonoBehaviour
{
    public float CoinValue;

    public LayerMask whatIsSolid;
    public GameObject playerObject;

    // Start is called before the first frame update
    void Start()
    {
        playerObject = GameObject.Find("Player Mask");
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        //Slowly moves the coins towards the player
        transform.position = Vector2.Lerp(transform.position, playerObject.transform.position, 0.02f);

    }

    //When the player passes through the coin sprite, call the player's CoinGain function to add the coin value to the var
    public void OnTriggerEnter2D(Collider2D hitInfo)
    {
        if (hitInfo.tag != null)
        {
            if (hitInfo.CompareTag("Player"))
            {
                Debug.Log("Coin Picked Up");
                // Assumes the Player-tagged collider carries a PlayerScript.
                hitInfo.GetComponent<PlayerScript>().CoinGain(CoinValue);

                Destroy();
            }
        }
    }

    /// <summary>
    /// Parameterless overload. The call inside resolves to Object.Destroy, so the coin is removed
    /// at the end of the frame.
    /// </summary>
    void Destroy()
    {
        Destroy(gameObject);
    }
}
