/*
 * Counts the round's time limit down on screen and copies the remaining time to
 * MivolorDataCheck.ClearTime each tick. It has MivolorDataCheck recompute stars each tick and
 * shows them, and it ends the game once time runs out. Rounds whose mission type is "Muhan" skip
 * all of this.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RoundTimeGUI : MonoBehaviour {
    public Text RoundTimeText;

    private float _roundTime;

    public GameObject[] StarOn;

    private int _starCount;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(StartDelay());
      
        
    }

    IEnumerator StartDelay() 
    {

       
        // _roundTime keeps its default of 0 until this delay ends.
        yield return new WaitForSeconds(0.1f);

        _roundTime = MissionDataCheck.Instance.RoundTime;

        // N0 rounds to a whole number, so 9.6 seconds shows as 10.
        RoundTimeText.text = _roundTime.ToString("N0");
    
        yield return null;
    
    }

    void StarCheck() 
    {
        // Values outside 0 to 3 leave the stars as they were.
        switch (MivolorDataCheck.Instance.CurrentStarGet) {
            case 0:
                StarOn[0].SetActive(false);
                StarOn[1].SetActive(false);
                StarOn[2].SetActive(false);
                break;
            case 1:
                StarOn[0].SetActive(true);
                StarOn[1].SetActive(false);
                StarOn[2].SetActive(false);
                break;
            case 2:
                StarOn[0].SetActive(true);
                StarOn[1].SetActive(true);
                StarOn[2].SetActive(false);
                break;
            case 3:
                StarOn[0].SetActive(true);
                StarOn[1].SetActive(true);
                StarOn[2].SetActive(true);
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
       

        if (MissionDataCheck.Instance.GetData(MivolorDataCheck.Instance.TotalStageNo).MissionType != "Muhan")
        {
            // The clock runs only while the game has started and is not paused or cleared, and
            // while IsNinjaMivolor is false.
            if (GM2.Instance.IsGameStart && !MivolorDataCheck.Instance.TimePause && !GM2.Instance.IsCleared && !Hero2.Instance.IsNinjaMivolor)
            {
                _roundTime -= Time.deltaTime;
                MivolorDataCheck.Instance.ClearTime = _roundTime;
                RoundTimeText.text = _roundTime.ToString("N0"); ;

                MivolorDataCheck.Instance.StarGet();
                StarCheck();
            }
            if (_roundTime <= 0)
            {
                RoundTimeText.text = "0";
            }
            // The text reads 0 from 0 seconds down, but game over waits until -0.1. The IsDie
            // check makes GameOver(0) run only once.
            if (_roundTime <= -0.1f)
            {
                if (!Hero2.Instance.IsDie)
                {
                    Hero2.Instance.IsDie = true;
                    GM2.Instance.InGameBGM.Pause();
                    Hero2.Instance.LimitTime = 0f;



                    GM2.Instance.GameOver(0);
                }


            }
        }
    }
}
