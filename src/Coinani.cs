/*
 * Animates a coin by stepping its sprite through coinSprite, one frame every 0.05 s, and looping
 * back to the first frame. Enabling also records the current position in DefaultPos.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Coinani : MonoBehaviour
{
    public SpriteRenderer coin;
    public Sprite[] coinSprite;
    public Vector3 DefaultPos;
    public float Speed;
    // Use this for initialization
    void OnEnable()
    {
        DefaultPos = this.transform.position;
        StartCoroutine(CoinIdle());
    }

    IEnumerator CoinIdle()
    {

        for (int i = 0; i < coinSprite.Length; i++)
        {
            coin.sprite = coinSprite[i];
            yield return new WaitForSeconds(0.05f);
        }
        // The next pass starts as a new coroutine, so frames keep cycling after the last one.
        StartCoroutine(CoinIdle());
    }

}
