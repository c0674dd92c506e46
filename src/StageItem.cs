/*
 * Drives one stage button on a themed stage map from the progress data held by the
 * MivolorDataCheck singleton. On each enable it resets the star or boss markers and derives a
 * map-wide stage number from the theme. StageInfo then calls StageClose or StageOpen depending on
 * the theme's clear flag. StageOpen reads StarCount, so StageInfo must set it before the call.
 * Stage 21 of a theme is a special slot whose lock depends on the theme's star total and its boss
 * clear flag. SelectStage routes a click by the map-wide number.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageItem : MonoBehaviour
{
    public int StageNo;
    public GameObject StarLimit;
    public bool IsMuhan;
    public GameObject Done;
    public GameObject OpenInfo;
    public GameObject[] Star = new GameObject[3];
    public GameObject StageInfoText;
    public GameObject Lock;

    /// <summary>
    /// Map-wide stage number: for theme 2 and StageNo 4 it is 4 + 2 * 21 = 46.
    /// </summary>
    private int _totalStageNo;
    private int StarCount;


    void OnEnable ()
    {
        // Regular stages start with all three stars hidden, so StageOpen only turns on the earned
        // ones. Stage 21 instead starts with its done and star-limit markers hidden.
        if (StageNo != 21)
        {
            for(int i=0; i < 3; i++)
            {
                Star[i].SetActive(false);
            }
           
        }
        else
        {
            Done.SetActive(false);
            StarLimit.SetActive(false);
        }

        // This is recomputed on every enable, so it follows the theme that is current at that
        // moment, and it is set before StageInfo runs.
        _totalStageNo = StageNo + MivolorDataCheck.Instance.CurrentThemeNo * 21;

        StageInfo();
      
    }

    public void SelectStage()
    {
        // The checks run in order. Only theme 0, stage 1 yields 1 and goes to the tutorial. Any
        // positive multiple of 21 goes to the boss, e.g. theme 1, stage 21 gives 42. Every other
        // stage passes the theme-local StageNo, not the map-wide number.
        if (_totalStageNo == 1)
        {
            MainLobby2.Instance.GotoTutorial();
        }

        else if (_totalStageNo > 0 && _totalStageNo % 21 == 0)
        {
            MainLobby2.Instance.GotoBoss();     
        }
        else
        {
            MainLobby2.Instance.GotoTheme(StageNo);
        }
    }

    void StageClose ()
    {
        OpenInfo.SetActive(false);
        // The item must carry a Button, which is disabled so a locked stage cannot be chosen.
        Button button = GetComponent<Button>();
        button.interactable = false;
        Lock.SetActive(true);
     
    }

    void StageOpen ()
    {
        OpenInfo.SetActive(true);
        Button button = GetComponent<Button>();
        button.interactable = true;
        Lock.SetActive(false);
        // StarCount turns on stars from index 0 upward, e.g. 2 lights Star[0] and Star[1], so it
        // must not exceed the three entries of Star.
        if (!IsMuhan)
        {
            for (int i = 0; i < StarCount; i++)
            {
                Star[i].SetActive(true);
            }
        }

        if (StageNo == 21)
        {
            Debug.Log("별개수 ->" + MivolorDataCheck.Instance.ThemeStarCount[MivolorDataCheck.Instance.CurrentThemeNo]);
            // The stage 21 slot unlocks only when the theme's star total is exactly 60. Any other
            // total, lower or higher, re-locks it: the star-limit marker is shown and the button
            // is disabled, even though the clear flag opened it above.
            if (MivolorDataCheck.Instance.ThemeStarCount[MivolorDataCheck.Instance.CurrentThemeNo] != 60)
            {
                OpenInfo.SetActive(false);
                StarLimit.SetActive(true);
                Lock.SetActive(true);
                Done.SetActive(false);
                button.interactable = false;
            }
            else if (MivolorDataCheck.Instance.ThemeStarCount[MivolorDataCheck.Instance.CurrentThemeNo] == 60)
            {
                // With the total met, a boss flag of 0 leaves the slot playable. A flag of 1 shows
                // the done marker and disables the button. Any other flag keeps the state set
                // above.
                if (MivolorDataCheck.Instance.BossClear[MivolorDataCheck.Instance.CurrentThemeNo] == 0)
                {
                    OpenInfo.SetActive(true);
                    Done.SetActive(false);
                }
                else if (MivolorDataCheck.Instance.BossClear[MivolorDataCheck.Instance.CurrentThemeNo] == 1)
                {
                    OpenInfo.SetActive(false);
                    Done.SetActive(true);
                    Lock.SetActive(false);
                    button.interactable = false;
                }
            }
       }
    }

    void StageInfo ()
    {
        // A clear flag other than 0 or 1 leaves the button in whatever state it was last given.
        switch (MivolorDataCheck.Instance.CurrentThemeNo)
        {
            // Each theme from 0 to 4 reads its own clear and star arrays, indexed by StageNo. A
            // theme number outside 0..4 leaves the item untouched.
            case 0:
                switch (MivolorDataCheck.Instance.Theme0StageClear[StageNo])
                {
                    case 0:
                        StageClose();
                        break;
                    case 1:
                        // StarCount is stored before StageOpen because StageOpen's star loop reads
                        // it.
                        StarCount = MivolorDataCheck.Instance.Theme0StarValue[StageNo];
                        StageOpen();
                        break;
                }
                break;

            case 1:
                switch (MivolorDataCheck.Instance.Theme1StageClear[StageNo])
                {
                    case 0:
                        StageClose();
                        break;
                    case 1:                   
                        StarCount = MivolorDataCheck.Instance.Theme1StarValue[StageNo];
                        StageOpen();
                        break;
                }
                break;

            case 2:
                switch (MivolorDataCheck.Instance.Theme2StageClear[StageNo])
                {
                    case 0:
                        StageClose();
                        break;
                    case 1:
                        StarCount = MivolorDataCheck.Instance.Theme2StarValue[StageNo];
                        StageOpen();
                        break;
                }
                break;

            case 3:
                switch (MivolorDataCheck.Instance.Theme3StageClear[StageNo])
                {
                    case 0:
                        StageClose();
                        break;
                    case 1:
                        StarCount = MivolorDataCheck.Instance.Theme3StarValue[StageNo];
                        StageOpen();
                        break;
                }
                break;

            case 4:
                switch (MivolorDataCheck.Instance.Theme4StageClear[StageNo])
                {
                    case 0:
                        StageClose();
                        break;
                    case 1:
                        StarCount = MivolorDataCheck.Instance.Theme4StarValue[StageNo];
                        StageOpen();
                        break;
                }
                break;
        }

        Debug.Log("스테이지 깼니?" + MivolorDataCheck.Instance.BossClear[MivolorDataCheck.Instance.CurrentThemeNo]);
    }
  
}
