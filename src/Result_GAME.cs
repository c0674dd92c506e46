/*
 * Plays the result screen as one timed coroutine started on enable. It removes the banner unless
 * rhkdrhwprj is 1 and starts a best-stage count-up that runs alongside. It then shows falling
 * leaves, sets GM2's NoPopUP and runs the gold check. The buttons appear about 3.3 seconds after
 * enabling. The treasure shows only when the gold won is above 0, while the gold text shows either
 * way.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Result_GAME : MonoBehaviour {
    public GameObject AdMob;

    public GameObject TotalEXPGUI;

    public GameObject FallingLeafs;

    public GameObject Admob;

    public GameObject MnCountGUI;

    public GameObject DoubleGoldButton;

    public Text BestStageClearText;

    public GameObject BestMarkGUI;

    public GameObject Buttons;

    public GameObject Treasure;

    public Text GoldText;

    public GameObject GoldGet;

    private int _bestStage;

    private int _killCount;

    private int _bestIlSumCombo;

    void OnEnable()
    {
        StartCoroutine(NextStep());
    }

    IEnumerator NextStep()
    {
        // SetParent keeps the world position by default, so the counter stays in place on screen
        // while moving under this object.
        MnCountGUI.transform.SetParent(transform);

        yield return new WaitForSeconds(0.1f);

        if (MivolorDataCheck.Instance.rhkdrhwprj != 1)
        {
            AdMob.GetComponent<AdmobManager>().DestroyBanner();
        }
        yield return new WaitForSeconds(0.1f);

      
        // This is not awaited, so the stage count-up runs in parallel with the rest of the
        // sequence.
        BestStageClearChecking();
   


        yield return new WaitForSeconds(0.5f);

        FallingLeafs.SetActive(true);

        GM2.Instance.NoPopUP = true;


        yield return new WaitForSeconds(1f);

        MivolorDataCheck.Instance.GoldCheck();

        yield return new WaitForSeconds(0.1f);

      
            if (MivolorDataCheck.Instance.GetGold > 0)
            {
                Treasure.SetActive(true);
            }

            yield return new WaitForSeconds(1f);

            GoldText.text = "" + MivolorDataCheck.Instance.GetGold;
            GoldGet.SetActive(true);

          


        yield return new WaitForSeconds(0.5f);

        Buttons.SetActive(true);
        yield return null;

    }

    public void BestComboCheck()
    {
        StartCoroutine(BestMivolorComboCheck());
    }

    IEnumerator BestMivolorComboCheck()
    {
        MivolorDataCheck.Instance.BestMivolorComboCheck();

        

        yield return null;
    
    }

    public void BestStageClearChecking()
    {
        StartCoroutine(BestStageClearCheck());
    }

    IEnumerator BestStageClearCheck() 
    {
        for (int a = 0; a < MivolorDataCheck.Instance.CurrentGameRoundNo; a++)
        {
            // The shown value is a-1 once a reaches 2, so the last value is CurrentGameRoundNo
            // minus 2. For 5 rounds the text reads 0, 0, 1, 2, 3.
            if (a-1 > 0)
            {
                BestStageClearText.text = "" + (a - 1);
            }
            else
            {
                BestStageClearText.text = "0";
            }

            // Each wait lasts at least one frame, so the count advances about one step per frame.
            yield return new WaitForSeconds(0.001f);
        }

        MivolorDataCheck.Instance.BestCheck();

        yield return new WaitForSeconds(0.5f);

        if (MivolorDataCheck.Instance.IsBest)
        {
            BestMarkGUI.SetActive(true);
        }



        
    
        yield return null;
    
    }
}
