using UnityEngine;

/// <summary>
/// Has no behaviour; attaching it adds nothing.
/// </summary>
public class Enemy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
