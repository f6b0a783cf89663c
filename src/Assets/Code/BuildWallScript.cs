using UnityEngine;

public class BuildWallScript : MonoBehaviour
{
    public Renderer rend;
    public bool ShouldRender; //Tracks wether the walls should be turned on or off during a scene change
    public Vector3 newZ;

    // Start is called before the first frame update
    void Start()
    {
        // The renderer always starts enabled. Changing ShouldRender later has no effect unless
        // rend.enabled is set again.
        ShouldRender = true;
        rend = GetComponent<Renderer>();
        // Enable or disable the renderer component
        rend.enabled = ShouldRender;

        //Changes the walls layer so in the editor it can be seen as a different layer but exists in world space
        newZ = new Vector3(0,0,-29);
        // Runs once per object, so each wall ends 29 units lower on z than where it was placed.
        transform.position += newZ;
    }
}
