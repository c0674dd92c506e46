/*
 * Moves this object once, at start, onto Enemy's world position.
 */
using UnityEngine;
using UnityEngine.UI;

public class OkPosition : MonoBehaviour {

    public GameObject Enemy;

    void Start()
    {
        transform.position = Enemy.transform.position;
    }
}
