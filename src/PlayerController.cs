/*
 * Turns input into player moves. Each frame the marker is placed locally at the horizontal axis
 * sideways and 2 units ahead, and CLick sends its world position to Player.Move. SwitchCamera
 * toggles between two cameras.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class PlayerController : MonoBehaviour
{
    public Player player;
    public GameObject target;
    public GameObject[] cameras;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        target.transform.localPosition = new Vector3(CrossPlatformInputManager.GetAxis("Horizontal"), 0, 2);
    }

    public void CLick()
    {
        player.Move(target.transform.position);
    }

    public void SwitchCamera()
    {
        // If cameras[0] is not the main camera, cameras[0] is turned on.
        if (cameras[0] == Camera.main.gameObject)
        {
            cameras[0].SetActive(false);
            cameras[1].SetActive(true);
        }
        else
        {
            cameras[1].SetActive(false);
            cameras[0].SetActive(true);
        }
    }
}
