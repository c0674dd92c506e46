using UnityEngine;

/// <summary>
/// A coin of CoinAction: flies up at Speed units per second while it is shown.
/// </summary>
public class CoinMoving : MonoBehaviour
{
    public float Speed;

    // Update is called once per frame
    void Update()
    {
        this.transform.Translate(Vector3.up * Speed * Time.deltaTime);
    }
}
