/*
 * Sets the attached trail renderer's sorting order to 10 whenever enabled.
 */
using UnityEngine;

public class TrailSort : MonoBehaviour
{
    void OnEnable()
    {
        TrailRenderer trail = GetComponent<TrailRenderer>();
        trail.sortingOrder = 10;


    }

}
