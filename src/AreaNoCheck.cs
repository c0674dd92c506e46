/*
 * Reacts to calls on this area object by reporting progress to the hero singleton, setting an
 * "Idle" animator trigger, and briefly showing a set of coin objects, which turn on after 0.3
 * seconds and turn off again three seconds later.
 */
using UnityEngine;
using System.Collections;

public class AreaNoCheck : MonoBehaviour
{
    public int Area_No;
    public GameObject[] Coins;

    // Use this for initialization
    void Start ()
    {
        
	}
	
    public void AreaNo()
    {
        Hero.Instance.AreaAdd();
        StartCoroutine(CoinOn());
    }

    public void Idle()
    {
        GetComponent<Animator>().SetTrigger("Idle");
    }

    public void CoinGet()
    {
        StartCoroutine(CoinOn());
    }

    private IEnumerator CoinOn()
    {
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < Coins.Length; i++)
        {
            Coins[i].SetActive(true);
        }
        yield return new WaitForSeconds(3f);
        for (int i = 0; i < Coins.Length; i++)
        {
            Coins[i].SetActive(false);
        }
        yield return null;
    }
}
