/*
 * An AI character that wanders between randomly chosen waypoints and wins over the humans it
 * touches for its own team. Start colors the body by id and picks a first waypoint, and Update
 * picks a new one on arrival. On contact, TakeAway moves one unit in the shared Config.countHumans
 * array from the human's team to this id, recolors the human and makes it follow this character.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

public class AiPlayer : MonoBehaviour
{
    private Transform target;
    public Transform[] targetsTransforms;
    public int id;
    public Material[] idmaterials;
    public Renderer humanRenerer;
    public AICharacterControl aICharacterControl;

    float dist;

    // Start is called before the first frame update
    void Start()
    {
        aICharacterControl = GetComponent<AICharacterControl>();
        // The material list is indexed by team id, so it needs at least id + 1 entries.
        humanRenerer.material = idmaterials[id];
        NextTarget();
    }

    // Update is called once per frame
    void Update()
    {
        dist = (target.position - transform.position).sqrMagnitude;

        // dist is a squared distance, so 8 means arriving within about 2.83 units.
        if (dist <= 8)
        {
            NextTarget();
        }
    }

    void NextTarget()
    {
        // The integer Range excludes its upper bound, so any index from 0 to Length - 1 can come
        // up, including the current waypoint again.
        target = targetsTransforms[UnityEngine.Random.Range(0, targetsTransforms.Length)];
        aICharacterControl.target = target;
    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log(other.gameObject.name);
        if (other.gameObject.name.Contains("Human") && id != 0)
        {
            TakeAway(other.gameObject);
        }
    }

    void TakeAway(GameObject enemyHuman)
    {
        Debug.Log(enemyHuman.GetComponent<Human>().id);
        // Conversion needs a strictly larger team. For example, 3 against 1 becomes 4 and 0, while
        // 2 against 2 changes nothing.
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
