/*
 * Singleton that plays the life icon animations for gaining or losing a life, choosing the icon by
 * Hero's current LifeValue.
 */
using UnityEngine;

public class Life : MonoBehaviour
{
    private static Life _instance;

    public GameObject[] LifeOn;
    
    public static Life Instance
    {
        get
        {
            if (!_instance)
            {
            }
            // Returns whatever the latest Awake stored, which is null before any Awake.
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
    }

    public void LifeLoose()
    {
        // The icon index is Hero's LifeValue at call time, so calling before or after the count
        // changes decides which icon animates.
        LifeOn[Hero.Instance.LifeValue].GetComponent<Animator>().SetTrigger("Loose");
    }

    public void LifeGet()
    {
        // At 3 nothing plays; at 2, LifeOn[2] gets the Get trigger.
        if (Hero.Instance.LifeValue < 3)
        {
            LifeOn[Hero.Instance.LifeValue].GetComponent<Animator>().SetTrigger("Get");
        }
    }
}
