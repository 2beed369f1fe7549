using UnityEngine;

public class Config : MonoBehaviour
{
    public static int[] countHumans;
    /// <summary>
    /// Index 0 is the neutral group; indices 1 to 4 are the player and rivals, each starting at 1.
    /// </summary>
    private int[] startHumans = new int[] { 0, 1, 1, 1, 1 };
    private int maxPlayers = 4;

    void Awake()
    {
        countHumans = new int[maxPlayers + 1];
        // This assigns the same array object, so the new array from the line above is dropped and
        // rounds write into startHumans.
        countHumans = startHumans;
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }


}
