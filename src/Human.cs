/*
 * A crowd member whose id picks its team and color. When it touches another Human while on a
 * nonzero team, it uses the strict-majority rule on Config.countHumans. The converted human takes
 * this id and color and heads for this human's current target.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

public class Human : MonoBehaviour
{
    public int id;

    public Material[] idmaterials;
    public Renderer humanRenerer;
    public AICharacterControl aICharacterControl;
    // Start is called before the first frame update
    void Start()
    {
        humanRenerer.material = idmaterials[id];
        aICharacterControl = GetComponent<AICharacterControl>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name.Contains("Human") && id != 0)
        {
            TakeAway(other.gameObject);
        }
    }

    void TakeAway(GameObject enemyHuman)
    {
        Debug.Log(enemyHuman.GetComponent<Human>().id);
        // Same-team contact does nothing, and so do equal counts: for example, 2 against 2 leaves
        // both unchanged.
        if (id != enemyHuman.GetComponent<Human>().id && Config.countHumans[id] > Config.countHumans[enemyHuman.GetComponent<Human>().id])
        {
            Config.countHumans[id]++;
            Config.countHumans[enemyHuman.GetComponent<Human>().id]--;
            enemyHuman.GetComponent<Human>().id = id;
            enemyHuman.GetComponent<Human>().aICharacterControl.target = aICharacterControl.target;
            // The color is taken from this human's own material list, indexed by the new id.
            enemyHuman.GetComponent<Human>().humanRenerer.material = idmaterials[id];
        }
    }
}
