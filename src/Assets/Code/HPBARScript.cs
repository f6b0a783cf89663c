/*
 * Keeps its GameObject alive across scene loads once Start has run.
 */
using UnityEngine;

public class HPBARScript : MonoBehaviour
{
    private void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    void Update()
    {
    }
}
