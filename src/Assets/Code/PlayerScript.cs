using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    public int HP;
    public float coins;

    //The floor the player is on, enemies scale their hp with it
    public int currentFloor;

    public void TakeDamage(int damage)
    {
        HP -= damage;
    }

    public void CoinGain(float value)
    {
        coins += value;
    }
}
