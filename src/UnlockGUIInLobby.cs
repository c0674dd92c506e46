/*
 * Unlock popup for the lobby: on enable it turns off the black hole effect and shows the unlocked
 * hero's sprite. Close hides it after 0.2 seconds and calls ThemeCheck when OpenMissionListGUI is
 * 0; ChangeClose skips that call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UnlockGUIInLobby : MonoBehaviour
{
    public Image HeroIcon;
    public Sprite[] Hero;
    bool chagngClose;

    void OnEnable()
    {
        MainLobby2.Instance.OffBlackHoleEffect();
        HeroIcon.sprite = Hero[MivolorDataCheck.Instance.UnlockedNo];

    }

    public void Close()
    {
        StartCoroutine(CloseDelay());
    }

    public void ChangeClose()
    {
        chagngClose = true;
        StartCoroutine(CloseDelay());
    }

    IEnumerator CloseDelay()
    {

        yield return new WaitForSeconds(0.2f);
        if (!chagngClose)
        {
            if (MainLobby2.Instance.OpenMissionListGUI == 0)
            {
                MainLobby2.Instance.ThemeCheck();
            }
        }
        // Reset so the next Close runs the theme check again.
        chagngClose = false;
        gameObject.SetActive(false);


        yield return null;
    }
}
