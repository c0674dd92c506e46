/*
 * Loads the saved rank and carried experience, shows the run's result, then after one second
 * counts the earned points into the bar. Each time the earned points cover what the rank still
 * needs, the rank rises, the grade name blinks and progress is saved with the carry reset. The
 * remainder is then counted on and stored as the new carry through MivolorDataCheck.Instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns the run's hits and kills into experience and counts the bar up point by point.
/// </summary>
public class TotalEXPGUI : MonoBehaviour
{
    private int _lastEXP;
    /// <summary>
    /// Points still needed for the next rank: the next threshold minus _lastEXP.
    /// </summary>
    private int _levelUpEXP;
    /// <summary>
    /// Earned points not yet counted; each step of a level-up count takes one off.
    /// </summary>
    private int _exp;
    private int _ninjalevel;
    private int _nextLevelEXP;
    public bool IsMission;

    public Text ExpText;
    public Text EXPCountText;
    public Text GradeText;
    public Text NinjaMivolorText;
    public Text MivolorText;
    public Text CurrentKillText;

    public Slider EXPSlider;

    public GameObject LevelUp;



    void OnEnable()
    {
        LevelCheck();
    }

    public void LevelCheck()
    {
        StartCoroutine(EXPCheck());
    }

    public void DataLoad()
    {
        _ninjalevel = MivolorDataCheck.Instance.NinjaLevel;
        _lastEXP = MivolorDataCheck.Instance.LastEXP;
        _nextLevelEXP = MivolorDataCheck.Instance.GetData(_ninjalevel + 1).needExp;
        _levelUpEXP = _nextLevelEXP - _lastEXP;
    }

    IEnumerator EXPCheck()
    {

        DataLoad();
        // Must follow DataLoad, since it shows the loaded carry, threshold and grade.
        ResultTyping();
        yield return new WaitForSeconds(1f);

        // For example, holding 40 of 50 with 15 earned: 10 points finish the rank and leave 5; if
        // the next rank needs 60, the loop ends and the 5 are counted below and saved as the
        // carry.
        while (_exp >= _levelUpEXP)
        {
            
            for (int i = 0; i < _levelUpEXP; i++)
            {
                _exp--;
                EXPCountText.text = string.Empty + (_lastEXP + i) + " / " + _nextLevelEXP;

                EXPSlider.value = _lastEXP + i;

                // WaitForSeconds resumes no sooner than a later frame, so this counts about one
                // point per frame.
                yield return new WaitForSeconds(0.001f);
            }

            _ninjalevel++;

            // Five blinks, ending with the badge shown and the new grade name set.
            for (int i = 0; i < 5; i++)
            {
                LevelUp.SetActive(false);
                GradeText.text = string.Empty;
                yield return new WaitForSeconds(0.05f);
                GradeText.text = MivolorDataCheck.Instance.GetData(_ninjalevel).gradeName;
                LevelUp.SetActive(true);
            }


            // The new rank starts from zero; the surplus left in _exp is counted on below.
            _lastEXP = 0;

            // Saves the new rank and recomputes _levelUpEXP from the next threshold, which the
            // loop test reads.
            DataRefresh();

        }
        {
            for (int i = 0; i < _exp; i++)
            {
                EXPCountText.text = string.Empty + (_lastEXP + i) + " / " + _nextLevelEXP;
                EXPSlider.value = _lastEXP + i;


                yield return new WaitForSeconds(0.001f);
            }
            // The points left below the threshold are added to the stored experience.
            _lastEXP = _exp + _lastEXP;

            DataRefresh();
        }
 

        yield return null;
    }

    public void DataRefresh()
    {
        MivolorDataCheck.Instance.NinjaLevel = _ninjalevel;
        MivolorDataCheck.Instance.LastEXP = _lastEXP;
        _nextLevelEXP = MivolorDataCheck.Instance.GetData(_ninjalevel + 1).needExp;

        MivolorDataCheck.Instance.SaveData();


        EXPSlider.maxValue = _nextLevelEXP;
        EXPSlider.value = _lastEXP;


        _levelUpEXP = _nextLevelEXP - _lastEXP;
        EXPCountText.text = string.Empty + _lastEXP + " / " + _nextLevelEXP;
    }

    public void ResultTyping()
    {
        // In a mission the tallies are skipped, so _exp keeps its earlier value.
        if (!IsMission)
        {
            NinjaMivolorText.text = string.Format("X " + Hero2.Instance.NinjaMivolorGet);
            MivolorText.text = "PERFECT X " + Hero2.Instance.PerfectGet;
            CurrentKillText.text = string.Format("KILLS X " + MivolorDataCheck.Instance.CurrentKill);


            // Perfect is worth 3, Mivolor 5 and each kill 1. For example, 2, 1 and 4 give 6 + 5 + 4
            // = 15.
            _exp = (Hero2.Instance.PerfectGet * 3) + (Hero2.Instance.NinjaMivolorGet * 5) + (MivolorDataCheck.Instance.CurrentKill);
        }
        ExpText.text = "E.X.P = " + _exp;
        EXPCountText.text = string.Empty + _lastEXP + " / " + _nextLevelEXP;

        EXPSlider.maxValue = _nextLevelEXP;
        EXPSlider.value = _lastEXP;

        GradeText.text = MivolorDataCheck.Instance.GetData(_ninjalevel).gradeName;
    }

}
