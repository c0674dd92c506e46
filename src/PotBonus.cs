/*
 * Drives the bonus-pot sequence after a stage clear. One pot per star grade appears behind a dust
 * puff, an optional extra pot can be added, and then the pots break. The gold for the pot count
 * goes to StageClear, which counts it up and shows the clear buttons. _potCount decides both how
 * many pots show and how much gold they give, so it must be final before BonusCheck runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PotBonus : MonoBehaviour {

    public GameObject StageClearGUI;

    public GameObject[] DustEffect;
    public GameObject[] Pot;

    public GameObject AdsAddPotGUI;

    public GameObject GetGoldGUI;
    public Text GetGoldText;

    public GameObject GetSlowItemGUI;
    public Text GetSlowItemText;

    public GameObject GetTicketItemGUI;
    public Text TicketItemText;

    private int _potCount;
    private int _goldBonus;
    private int _slowItemBonus;
    private int _ticketItemBonus;

	private void OnEnable()
    {
        // This is read each time the panel is enabled, so a reused panel starts again from the
        // current star grade.
        _potCount = GM.Instance.StarGradeValue;
    }

    public void PotOn()
    {
        // DustEffect and Pot are indexed by pot number, so each array needs at least _potCount
        // entries.
        for (int a = 0; a < _potCount; a++)
        {
            DustEffect[a].SetActive(true);

        }

        StartCoroutine(PotOnDelay());


    
    
    }
    IEnumerator PotOnDelay()
    {
        yield return new WaitForSeconds(0.5f);

        for (int a = 0; a < _potCount; a++)
        {
            DustEffect[a].SetActive(false);
            Pot[a].SetActive(true);

        }

        yield return new WaitForSeconds(0.7f);

        // CrossFade's second argument is a normalized transition duration, not seconds.
        GetComponent<Animator>().CrossFade("BrokenStart", 1f);


        yield return null;

    }

    public void YesBonusPot()
    {
        // Example: with 2 stars the count becomes 3, and pot index 2 is shown.
        _potCount++;
        DustEffect[_potCount - 1].SetActive(true);
        Pot[_potCount - 1].SetActive(true);
        StartCoroutine(PotBrokenStartDelay());
    }
    public void NoBonusPot()
    {
        StartCoroutine(PotBrokenStartDelay());
    }

    IEnumerator PotBrokenStartDelay()
    {
        AdsAddPotGUI.SetActive(false);
        yield return new WaitForSeconds(0.7f);

        GetComponent<Animator>().CrossFade("BrokenStart", 1f);

        yield return null;
    }



    public void PotBroken()
    {

        // Every pot in the array is sent to "Broken", not only the _potCount that are shown.
        for (int a = 0; a < Pot.Length; a++)
        {


            Pot[a].GetComponent<Animator>().CrossFade("Broken", 1f);

        }
    
    }

    public void AfterBonus()
    {
        StartCoroutine(AfterBonusDelay());
    }

    IEnumerator AfterBonusDelay()
    {
        StageClearGUI.GetComponent<StageClear>().GoldTexting(_goldBonus);

        yield return new WaitForSeconds(1.5f);
        StageClearGUI.GetComponent<StageClear>().OpenStagClearButtons();
        yield return null;
    
    }

    public void BonusCheck()
    {
        // Counts 1 to 3 give 100 gold per pot; any other count leaves _goldBonus unchanged.
        switch(_potCount)
        {
            case 1:
                _goldBonus = 100;
                break;
            case 2:
                _goldBonus = 200;
                break;
            case 3:
                _goldBonus = 300;
                break;
        
        }

        // If both bonuses are 0, this block and the next both run, and the second one wins,
        // leaving only the slow panel shown.
        if (_slowItemBonus == 0)
        {
            GetGoldGUI.transform.localPosition = new Vector3(0, -12, 0);
            GetSlowItemGUI.SetActive(false);
            GetGoldGUI.SetActive(true);
        }
        if (_goldBonus == 0)
        {
            GetSlowItemGUI.transform.localPosition = new Vector3(0, -12, 0);
            GetGoldGUI.SetActive(false);
            GetSlowItemGUI.SetActive(true);

        }
        if (_goldBonus != 0 && _slowItemBonus != 0)
        {
            GetGoldGUI.SetActive(true);
            GetSlowItemGUI.SetActive(true);
        }

            GetGoldText.text = "" + _goldBonus;
        GetSlowItemText.text = "X" + _slowItemBonus;
    }

    


}
