/*
 * Plays the stage-clear screen as a coroutine started on enable. It loads the saved best score,
 * star grade and MN count for the stage, counts the score up and reveals the stars. Then it saves
 * progress, checks for a new best, and awards and counts up gold before showing the buttons. The
 * score is the remaining limit times 700. PotBonus also calls GoldTexting, and _currentGoldValue
 * carries the shown gold total between calls.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StageClear : MonoBehaviour {

    public GameObject FallingLeafs;

    public GameObject Admob;

    public Text MNCountText;

    public int MNCount;

    public Text GoldBonusText;

    public Text GoldCountText;

    public Text TicketCountText;

    public Text CurrentStageText;

    public GameObject BestScoreMarkGUI;
    public GameObject GoldBonusCheckBoxGUI;
    public Text BestScoreText;
    private int _bestScore;

    public Text CurrentScoreText;
    private int _currentScore;

    public GameObject[] StarGrde;
    public GameObject StagClearButtons;

    private int _getGold;

    private int _currentGoldValue;

    private int _getStar;
    private int _goldbonusvalue;

    private int _starGrade;

    void OnEnable()
    {
        StartCoroutine(NextStep());
    }

    public void TypingGoldMN() 
    {
        _currentGoldValue = Hero.Instance.GoldCount;
        GoldCountText.text = "" + _currentGoldValue;
        MNCountText.text ="X" + MNCount;
    }

    IEnumerator NextStep() {

       

        yield return new WaitForSeconds(0.1f);

        MNCount = PlayerPrefs.GetInt("MNCount");

        _bestScore = PlayerPrefs.GetInt("BestScore_" + GM.Instance.StageNo);

        _starGrade = PlayerPrefs.GetInt("StarGrade_" + GM.Instance.StageNo);

        GM.Instance.BGMPlay(2);

        TypingGoldMN();

        Hero.Instance.TotalPlayCount++;

        CurrentStageText.text = "STAGE "+GM.Instance.StageNo+"  CLEAR !";
        BestScoreText.text = "BEST SCORE\n "+_bestScore;

        Admob.GetComponent<AdmobManager>().DestroyBanner();

        // Example: 20 seconds left gives 14,000.
        _currentScore = (int)(GM.Instance.LimitTime*700);

        

        Debug.Log("_currentScore" + _currentScore);


        int _plus = (int)(_currentScore * 0.07f);


        Debug.Log("_plus" + _plus);

        // Each step adds 7% of the score, so about 15 steps reach it. With 14,000 the step is 980,
        // and from a = 15 onward the text is held at 14,000.
        for (int a = 0; a < 50; a++)
        {
            CurrentScoreText.text = "" + a * _plus;
            if (a * _plus >= _currentScore) {
                CurrentScoreText.text = "" + _currentScore;
            }
            yield return new WaitForSeconds(0.0001f);

        }

        // StarGrde needs at least StarGradeValue entries; each star waits 0.3 seconds before
        // appearing.
        for (int b = 0; b < GM.Instance.StarGradeValue; b++)
        {
            yield return new WaitForSeconds(0.3f);
            StarGrde[b].SetActive(true);
        }

        yield return new WaitForSeconds(0.5f);
       
        // This writes the star grade to PlayerPrefs but not to _starGrade. GoldBonusCheck below
        // therefore still compares against the grade loaded at start.
        SaveClearData(GM.Instance.StageNo);

        FallingLeafs.SetActive(true);

        BestScoreCheck();

        yield return new WaitForSeconds(0.5f);
        GoldBonusCheck();

      
        yield return null;

    
    }

    public void BestScoreCheck() {

        if (_currentScore > _bestScore)
        {
            _bestScore = _currentScore;
            BestScoreText.text = "BEST SCORE: " + _bestScore;
            PlayerPrefs.SetInt("BestScore_" + GM.Instance.StageNo, _bestScore);
            BestScoreMarkGUI.SetActive(true);

        }
    
    
    }

    void GoldBonusCheck() {
        // The integer division by 50 happens first: a score of 14,000 on stage 5 gives 280 x 1.5 =
        // 420.
        _getGold = (int)(_currentScore / 50 * (1+(GM.Instance.StageNo*0.1f)));

        if (GM.Instance.StarGradeValue > _starGrade)
        {

            // One MN is added per newly earned star: 3 stars over a saved 1 adds 2.
            MNCount += GM.Instance.StarGradeValue - _starGrade;
            MNCountText.text = "X" + MNCount;
            PlayerPrefs.SetInt("MNCount", MNCount);

        }

        GoldBonusText.text = "" + _getGold;
        GoldBonusCheckBoxGUI.SetActive(true);
        GoldTexting(_getGold);
    
    
    }

    public void OpenStagClearButtons() {
        StagClearButtons.SetActive(true);
    }

    public void GoldTexting(int _value) {
        StartCoroutine(GoldTextingDelay(_value));
    }
    IEnumerator GoldTextingDelay(int _value) {
        // The gold is added and saved before the count-up, so the animation only changes the
        // display.
        Hero.Instance.GoldCount += _value;
        PlayerPrefs.SetInt("GoldCount", Hero.Instance.GoldCount);
        _goldbonusvalue = 0;

        for (int a = 0; a < 100; a++)
        {

            // Each step adds a hundredth of the value plus one, clamped to the value. For 420 the
            // text rises by 5 a step and is held from step 84.
            _goldbonusvalue += _value / 100 + 1;

            if (_goldbonusvalue >= _value) {
                _goldbonusvalue = _value;
            }
            GoldCountText.text = "" + (_currentGoldValue + _goldbonusvalue);
            yield return new WaitForSeconds(0.0001f);

        }

        // Refreshing _currentGoldValue lets a later call, such as the pot bonus, count up from the
        // new total.
        _currentGoldValue = Hero.Instance.GoldCount;
        GoldCountText.text = "" + _currentGoldValue;
        Debug.Log("GoldCount" +Hero.Instance.GoldCount);
        yield return new WaitForSeconds(1.5f);

        OpenStagClearButtons();

        yield return null;
    
    }

    void SaveClearData(int _no) 
    {

        int _nextStageNo = _no + 1;

        PlayerPrefs.SetInt("TotalPlayCount", Hero.Instance.TotalPlayCount);

        Debug.Log("TotalPlayCount" + Hero.Instance.TotalPlayCount);

        PlayerPrefs.SetInt("StageClear_" + _no, 1);

        // The next stage is unlocked and saved as the current stage in the same step.
        PlayerPrefs.SetInt("StageClear_" + _nextStageNo, 1);

        PlayerPrefs.SetInt("StageNo", _nextStageNo);

        if (GM.Instance.StarGradeValue > _starGrade)
        {
            PlayerPrefs.SetInt("StarGrade_" + _no, GM.Instance.StarGradeValue);
        }
    
    
    }
}
