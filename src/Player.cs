/*
 * The user-steered character. Move places the target transform at a world point and hands it to
 * AICharacterControl, which walks there. Touching a human on another team converts it when this
 * team's count in Config.countHumans is strictly greater, and the converted human then follows
 * this player.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

public class Player : MonoBehaviour
{
    public int id;
    private AICharacterControl aICharacterControl;
    public Transform targetTransform;
    
    // Start is called before the first frame update
    void Start()
    {
        aICharacterControl = GetComponent<AICharacterControl>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Move(Vector3 position)
    {
        // The same transform is moved rather than replaced, so one object serves as the
        // destination for every move.
        targetTransform.position = position;
        aICharacterControl.target = targetTransform;
    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log(other.gameObject.name);
        // A player with id 0 never converts anyone.
        if (other.gameObject.name.Contains("Human") && id != 0)
        {
            TakeAway(other.gameObject);
        }
    }

    void TakeAway(GameObject enemyHuman)
    {
        Debug.Log(enemyHuman.GetComponent<Human>().id);
        // For example, team 1 at 6 against team 3 at 5 becomes 7 and 4, while 5 against 5 changes
        // nothing.
        if (id != enemyHuman.GetComponent<Human>().id && Config.countHumans[id] > Config.countHumans[enemyHuman.GetComponent<Human>().id])
        {
            Config.countHumans[id]++;
            Config.countHumans[enemyHuman.GetComponent<Human>().id]--;
            enemyHuman.GetComponent<Human>().id = id;
            enemyHuman.GetComponent<Human>().aICharacterControl.target = gameObject.transform;
            enemyHuman.GetComponent<Human>().humanRenerer.material = enemyHuman.GetComponent<Human>().idmaterials[id];
        }
    }
}
