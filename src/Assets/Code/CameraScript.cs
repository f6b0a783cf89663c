/*
 * Places the camera each frame 15% of the way from the player toward the reticle, plus the x/y gap
 * the camera started with and the shake offset from CameraShakeScript on Main Camera. For example,
 * player (0,0), reticle (10,0) and a starting gap of (0,2) give (1.5, 2, -10) before shake.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{

    public GameObject playerObject;
    public GameObject reticleObject;
    private Vector2 Offset;
    private Vector3 lerpPosition;
    private Vector3 finalPosition;
    public Vector3 pubPosition;

    //Shake Code Stuff
    public Vector3 shakePosition;
    public CameraShakeScript camShakeScript;

    void Start()
    {
        playerObject = GameObject.Find("Player Mask");
        reticleObject = GameObject.Find("Reticle");
        // Offset is a Vector2, so only the x and y of the starting gap are kept; z comes from
        // finalPosition's -10.
        Offset = transform.position - playerObject.transform.position;
        finalPosition.z = -10f;
    }

    // Update is called once per frame
    void Update()
    {
        camShakeScript = GameObject.Find("Main Camera").GetComponent<CameraShakeScript>();

        shakePosition = camShakeScript.camTransform;

        playerObject = GameObject.Find("Player Mask");
        reticleObject = GameObject.Find("Reticle");
        //Finds the lerp position between the player and reticle
        lerpPosition = (Vector2.Lerp(playerObject.transform.position, reticleObject.transform.position, 0.15f) + Offset);

        //Final Cam position
        transform.position = finalPosition + lerpPosition + shakePosition;

        pubPosition = transform.position;
    }
}
