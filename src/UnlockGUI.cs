/*
 * Popup that, when enabled, shows the sprite for the hero number in MivolorDataCheck.UnlockedNo;
 * both close buttons hide it after 0.2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UnlockGUI : MonoBehaviour
{
    public Image HeroIcon;
    public Sprite[] Hero;


    void OnEnable()
    {
        HeroIcon.sprite = Hero[MivolorDataCheck.Instance.UnlockedNo];

    }

    public void Close()
    {
        StartCoroutine(CloseDelay());
    }

    public void ChangeClose()
    {
        StartCoroutine(CloseDelay());
    }

    IEnumerator CloseDelay()
    {

        yield return new WaitForSeconds(0.2f);
        gameObject.SetActive(false);


        yield return null;
    }
}
