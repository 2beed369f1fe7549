using UnityEngine;

public class MiniMapScript : MonoBehaviour
{
    public Transform PlayerTransf;
    public Vector3 newPos;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void LateUpdate()
    {
        MoveCamera();
    }

    void MoveCamera()
    {
        newPos = PlayerTransf.position;
        // Follows the player in LateUpdate so the minimap camera uses this frame's final player
        // position.
        transform.position = newPos;
    }
}
