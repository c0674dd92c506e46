/*
 * On enable, reloads from PlayerPrefs which unlock popups were already shown, waits 1.5 seconds,
 * then tests the shared progress against requirements read from NinjaDataCheck. At most one popup
 * opens per check: the first matching rule stores the hero number in MivolorDataCheck.UnlockedNo,
 * marks it done in memory and PlayerPrefs, and shows UnlockGUI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UnlockCheck : MonoBehaviour
{
    bool UnlockChecked;
    public GameObject UnlockGUI;
    /// <summary>
    /// Indexed by hero number, so it needs at least 11 entries for the checks below; 1 means
    /// already shown.
    /// </summary>
    public int[] UnlockedDone;

    void OnEnable()
    {
        // Cleared on each enable so a new check can open a popup.
        UnlockChecked = false;
        for(int i = 0;  i < UnlockedDone.Length;  i ++)
        {
            UnlockedDone[i] = PlayerPrefs.GetInt("UnlockedDone_" + i);

        }

        StartCoroutine(StartDelay());
    }

    IEnumerator StartDelay()
    {
        yield return new WaitForSeconds(1.5f);
        UnlockPopUpCheck();
    }

    void UnlockPopUpCheck()
    {
        // Rank unlocks are checked first, 2 before 6.
        if (MivolorDataCheck.Instance.NinjaLevel >= NinjaDataCheck.Instance.GetData(2).UnlockLevel && UnlockedDone[2] != 1)
        {
            UnlockChecked = true;
            UnlockOpen("Ninja", 2);
        }
        else if (MivolorDataCheck.Instance.NinjaLevel >= NinjaDataCheck.Instance.GetData(6).UnlockLevel && UnlockedDone[6] != 1)
        {
            UnlockChecked = true;
            UnlockOpen("Ninja", 6);
        }
        // The boss unlock is tried only when no rank unlock fired.
        if (!UnlockChecked && MivolorDataCheck.Instance.BossClear[0] == 1 && UnlockedDone[1] != 1)
        {
            UnlockOpen("Ninja", 1);
        }

        if (!UnlockChecked)
        {
            // Compares MNCount with each hero's goldPrice, trying 9, then 10, then 7.
            if (MivolorDataCheck.Instance.MNCount >= NinjaDataCheck.Instance.GetData(9).goldPrice && UnlockedDone[9] != 1)
            {
                UnlockOpen("Ninja", 9);
            }
            else if (MivolorDataCheck.Instance.MNCount >= NinjaDataCheck.Instance.GetData(10).goldPrice && UnlockedDone[10] != 1)
            {
                UnlockOpen("Ninja", 10);
            }
            else if (MivolorDataCheck.Instance.MNCount >= NinjaDataCheck.Instance.GetData(7).goldPrice && UnlockedDone[7] != 1)
            {
                UnlockOpen("Ninja", 7);
            }
        }

        if (!UnlockChecked)
        {
            // Compares the ad view count with hero 8's UnlockAds.
            if (MivolorDataCheck.Instance.AdsViewCount >= NinjaDataCheck.Instance.GetData(8).UnlockAds && UnlockedDone[8] != 1)
            {
                UnlockOpen("Ninja", 8);
            }
        }
    }

    void UnlockOpen(string type,int _no)
    {
        MivolorDataCheck.Instance.UnlockedNo = _no;
        UnlockChecked = true;
        UnlockedDone[_no] = 1;
        PlayerPrefs.SetInt("UnlockedDone_" + _no, 1);

        UnlockGUI.SetActive(true);

    }
}
