/*
 * Runs the stage-clear popup as a timed reveal. It saves the mission data, shows the clear time
 * and reveals the earned stars one by one. It then swaps the face sprite, shows the treasure and
 * gold, and finally shows the buttons. NextStage saves the following stage number and loads the
 * Play2 scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

//스테이지 클리어 팝업
public class MissionClearGUI : MonoBehaviour {

    public GameObject AdMob;
    public GameObject NextButton;
    public GameObject UnlockCheck;
    public GameObject LoadingGUI;
    public GameObject MnCountGUI;
    public GameObject[] Star;
    public GameObject Treasure;
    public GameObject GoldGet;
    public Text ClearTimeText;
    public Text GoldText;
    public GameObject Gold2X;
    public GameObject BottomButton;
    public Image Face;
    public Sprite FaceOff;
    

    void OnEnable()
    {
        MnCountGUI.transform.SetParent(this.transform);
        StartCoroutine(StartDelay());
    }

    IEnumerator StartDelay()
    {
        yield return new WaitForSeconds(0.1f);
        if (MivolorDataCheck.Instance.rhkdrhwprj != 1)
        {
            AdMob.GetComponent<AdmobManager>().DestroyBanner();
        }
        // MissionSaveData is called before MissionClearTime is read for the clear-time text.
        MivolorDataCheck.Instance.MissionSaveData();
        ClearTimeText.text = "CLEAR TIME:  " + MivolorDataCheck.Instance.MissionClearTime.ToString("N0") + " SECONDS";
        yield return new WaitForSeconds(0.05f);
        // StarGetDelay is started but not awaited. Stars appear every 0.5 s while this coroutine
        // waits 2.5 s, so three stars finish after 1.5 s, before the face changes.
        StartCoroutine(StarGetDelay());
        yield return new WaitForSeconds(2.5f);
        Face.sprite = FaceOff;
        yield return new WaitForSeconds(0.5f);
        // GoldCheck runs before GetGold is written to GoldText.
        MivolorDataCheck.Instance.GoldCheck();
        Treasure.SetActive(true);
        yield return new WaitForSeconds(0.8f);
        GoldText.text = "" + MivolorDataCheck.Instance.GetGold;
        GoldGet.SetActive(true);
        UnlockCheck.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        // On stage 20 the next button is hidden, so NextStage cannot be reached from there.
        if (MivolorDataCheck.Instance.StageNo == 20)
        {
            NextButton.SetActive(false);
        }
        BottomButton.SetActive(true);
        yield return null;
    }

    IEnumerator StarGetDelay()
    {
        // Turns on Star[0] through Star[CurrentStarGet - 1], one every 0.5 s.
        for (int i = 0; i < MivolorDataCheck.Instance.CurrentStarGet; i++)
        {
            Star[i].SetActive(true);
            yield return new WaitForSeconds(0.5f);
        }
        yield return null;
    }

    public void NextStage()
    {
        StartCoroutine(NextStageDelay());
    }

    IEnumerator NextStageDelay()
    {
        Treasure.SetActive(false);
        LoadingGUI.SetActive(true);
        // The next stage number is saved before the wait and scene load, so clearing stage 4
        // stores 5 for Play2 to read.
        PlayerPrefs.SetInt("StageNo", MivolorDataCheck.Instance.StageNo + 1);

        yield return new WaitForSeconds(0.5f);
        GetComponent<SceneMove>().Goto("Play2");

        yield return null;
    }
}
