/*
 * Fills one row of six stage buttons in the infinite scroll view; row Index covers stages
 * Index*6+1 to Index*6+6. Reload first labels the buttons with grade names. The per-slot ClearInfo
 * methods then overwrite each label, lock, star-off marker and star set from the PlayerPrefs keys
 * "StageClear_" and "StarGrade_" followed by the stage number. Finally, slots beyond the total
 * reported by StageItemControll are hidden. The OnClick methods pass their slot's stage number to
 * StageItemControll.OnClickItem.
 */
using UnityEngine;
using RenbeVik.InfinityScrollView;
using UnityEngine.UI;
using RenbeVik.Samples;


public class StageItems : InfinityBaseItem
{
    public InfinityScrollView infinityScroll1;

    public GameObject item1;
    public GameObject item2;
    public GameObject item3;
    public GameObject item4;
    public GameObject item5;
    public GameObject item6;

    public GameObject Lock1;
    public GameObject Lock2;
    public GameObject Lock3;
    public GameObject Lock4;
    public GameObject Lock5;
    public GameObject Lock6;

    public GameObject Item1StarOff;
    public GameObject Item2StarOff;
    public GameObject Item3StarOff;
    public GameObject Item4StarOff;
    public GameObject Item5StarOff;
    public GameObject Item6StarOff;


    public GameObject[] Item1Star;
    public GameObject[] Item2Star;
    public GameObject[] Item3Star;
    public GameObject[] Item4Star;
    public GameObject[] Item5Star;
    public GameObject[] Item6Star;

    public Text StageNotext1;
    public Text StageNotext2;
    public Text StageNotext3;
    public Text StageNotext4;
    public Text StageNotext5;
    public Text StageNotext6;

    int _stageNo1;
    int _stageNo2;
    int _stageNo3;
    int _stageNo4;
    int _stageNo5;
    int _stageNo6;

    public int totalItem = 20;

    /// <summary>
    /// Index is read only after base.Reload runs. Row 2, for example, holds stages 13 to 18.
    /// </summary>
    public override void Reload(InfinityScrollView _infinity, int _index)
    {
        base.Reload(_infinity, _index);
        // These grade-name labels are provisional. Item2ClearInfo to Item6ClearInfo always replace
        // them, while Item1ClearInfo replaces its label only when the clear flag is 0 or 1.
        StageNotext1.text = string.Empty + GradeListGet.Instance.GetData((Index * 6) + 1).gradeName;
        StageNotext2.text = string.Empty + GradeListGet.Instance.GetData((Index * 6) + 2).gradeName;
        StageNotext3.text = string.Empty + GradeListGet.Instance.GetData((Index * 6) + 3).gradeName;
        StageNotext4.text = string.Empty + GradeListGet.Instance.GetData((Index * 6) + 4).gradeName;
        StageNotext5.text = string.Empty + GradeListGet.Instance.GetData((Index * 6) + 5).gradeName;
        StageNotext6.text = string.Empty + GradeListGet.Instance.GetData((Index * 6) + 6).gradeName;


        // Each stage number is stored before its ClearInfo call, which receives it as _no for the
        // PlayerPrefs keys. The label text inside ClearInfo recomputes the number from Index.
        _stageNo1 = (Index * 6) + 1;
        Item1ClearInfo(_stageNo1);

        _stageNo2 = (Index * 6) + 2;
        Item2ClearInfo(_stageNo2);

        _stageNo3 = (Index * 6) + 3;
        Item3ClearInfo(_stageNo3);

        _stageNo4 = (Index * 6) + 4;
        Item4ClearInfo(_stageNo4);

        _stageNo5 = (Index * 6) + 5;
        Item5ClearInfo(_stageNo5);

        _stageNo6 = (Index * 6) + 6;
        Item6ClearInfo(_stageNo6);

        int _totalStage = StageItemControll.Instance.GetTotalItem();


        // All six slots are re-shown when the row's first stage is below the total, and then each
        // slot past the total is hidden. With 100 stages, row 16 holds stages 97 to 102: all six
        // are switched on, then 101 and 102 are hidden. Stage 100 stays visible because the test
        // is greater-than.
        if ((_index * 6) + 1 < _totalStage)
        {
            item1.SetActive(true);
            item2.SetActive(true);
            item3.SetActive(true);
            item4.SetActive(true);
            item5.SetActive(true);
            item6.SetActive(true);
        }

        if (_stageNo1 > _totalStage)
        {
            item1.SetActive(false);
        }
        if (_stageNo2 > _totalStage)
        {
            item2.SetActive(false);
        }
        if (_stageNo3 > _totalStage)
        {
            item3.SetActive(false);
        }
        if (_stageNo4 > _totalStage)
        {
            item4.SetActive(false);
        }
        if (_stageNo5 > _totalStage)
        {
            item5.SetActive(false);
        }
        if (_stageNo6 > _totalStage)
        {
            item6.SetActive(false);
        }
    }

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so a stage with no saved flag shows as
    /// locked with no stars.
    /// </summary>
    void Item1ClearInfo(int _no)
    {
        int _clear = PlayerPrefs.GetInt("StageClear_" + _no);
        int _starGrade = PlayerPrefs.GetInt("StarGrade_" + _no);


        // Only flags 0 and 1 change this slot; any other value leaves its previous state and the
        // grade-name label. Unlike the other slots, this one also sets its Button's interactable
        // state.
        if (_clear == 1)
        {
            StageNotext1.text = string.Empty + ((Index * 6) + 1);
            Lock1.SetActive(false);
            Button button = item1.GetComponent<Button>();
            button.interactable = true;
            Item1StarOff.SetActive(true);
            // Stars above the grade are switched off, as a reused row may still show another stage's.
            for (int i = 0; i < 3; i++)
            {
                // Star i is shown while i is below the grade. Grade 2 lights stars 0 and 1, and
                // any grade above 3 lights all three. Grade 0 lights none, but Item1StarOff is
                // still shown.
                Item1Star[i].SetActive(i < _starGrade);
            }
        }
        else if (_clear == 0)
        {
            StageNotext1.text = string.Empty;
            Lock1.SetActive(true);
            item1.GetComponent<Button>().interactable = false;
            Item1StarOff.SetActive(false);
            for (int i = 0; i < 3; i++)
            {
                Item1Star[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Follows the same steps as Item1ClearInfo for slot 2, except that any nonzero clear flag
    /// counts as cleared and the Button is not touched.
    /// </summary>
    void Item2ClearInfo(int _no)
    {
        int _clear = PlayerPrefs.GetInt("StageClear_" + _no);
        int _starGrade = PlayerPrefs.GetInt("StarGrade_" + _no);

        if (_clear == 0)
        {
            StageNotext2.text = string.Empty;
            Lock2.SetActive(true);
            Item2StarOff.SetActive(false);

            for (int i = 0; i < 3; i++)
            {
                Item2Star[i].SetActive(false);
            }


        }
        else
        {
            StageNotext2.text = string.Empty + ((Index * 6) + 2);
            Lock2.SetActive(false);
            Item2StarOff.SetActive(true);
            for (int i = 0; i < 3; i++)
            {
                Item2Star[i].SetActive(i < _starGrade);
            }
        }
    }

    /// <summary>
    /// Applies the same rules as Item2ClearInfo to slot 3, labelling it with Index*6+3 when
    /// cleared.
    /// </summary>
    void Item3ClearInfo(int _no)
    {
        int _clear = PlayerPrefs.GetInt("StageClear_" + _no);
        int _starGrade = PlayerPrefs.GetInt("StarGrade_" + _no);

        if (_clear == 0)
        {
            StageNotext3.text = string.Empty;
            Lock3.SetActive(true);
            Item3StarOff.SetActive(false);

            for (int i = 0; i < 3; i++)
            {
                Item3Star[i].SetActive(false);
            }
        }
        else
        {
            StageNotext3.text = string.Empty + ((Index * 6) + 3);
            Lock3.SetActive(false);
            Item3StarOff.SetActive(true);
            for (int i = 0; i < 3; i++)
            {
                Item3Star[i].SetActive(i < _starGrade);
            }
        }
    }

    /// <summary>
    /// Applies the same rules as Item2ClearInfo to slot 4, labelling it with Index*6+4 when
    /// cleared.
    /// </summary>
    void Item4ClearInfo(int _no)
    {
        int _clear = PlayerPrefs.GetInt("StageClear_" + _no);
        int _starGrade = PlayerPrefs.GetInt("StarGrade_" + _no);

        if (_clear == 0)
        {
            StageNotext4.text = string.Empty;
            Lock4.SetActive(true);
            Item4StarOff.SetActive(false);

            for (int i = 0; i < 3; i++)
            {
                Item4Star[i].SetActive(false);
            }
        }
        else
        {
            StageNotext4.text = string.Empty + ((Index * 6) + 4);
            Lock4.SetActive(false);
            Item4StarOff.SetActive(true);
            for (int i = 0; i < 3; i++)
            {
                Item4Star[i].SetActive(i < _starGrade);
            }
        }
    }

    /// <summary>
    /// Applies the same rules as Item2ClearInfo to slot 5, labelling it with Index*6+5 when
    /// cleared.
    /// </summary>
    void Item5ClearInfo(int _no)
    {
        int _clear = PlayerPrefs.GetInt("StageClear_" + _no);
        int _starGrade = PlayerPrefs.GetInt("StarGrade_" + _no);

        if (_clear == 0)
        {
            StageNotext5.text = string.Empty;
            Lock5.SetActive(true);
            Item5StarOff.SetActive(false);

            for (int i = 0; i < 3; i++)
            {
                Item5Star[i].SetActive(false);
            }
        }
        else
        {
            StageNotext5.text = string.Empty + ((Index * 6) + 5);
            Lock5.SetActive(false);
            Item5StarOff.SetActive(true);
            for (int i = 0; i < 3; i++)
            {
                Item5Star[i].SetActive(i < _starGrade);
            }
        }
    }

    /// <summary>
    /// Applies the same rules as Item2ClearInfo to slot 6, labelling it with Index*6+6 when
    /// cleared.
    /// </summary>
    void Item6ClearInfo(int _no)
    {
        int _clear = PlayerPrefs.GetInt("StageClear_" + _no);
        int _starGrade = PlayerPrefs.GetInt("StarGrade_" + _no);

        if (_clear == 0)
        {
            StageNotext6.text = string.Empty;
            Lock6.SetActive(true);
            Item6StarOff.SetActive(false);

            for (int i = 0; i < 3; i++)
            {
                Item6Star[i].SetActive(false);
            }
        }
        else
        {
            StageNotext6.text = string.Empty + ((Index * 6) + 6);
            Lock6.SetActive(false);
            Item6StarOff.SetActive(true);
            for (int i = 0; i < 3; i++)
            {
                Item6Star[i].SetActive(i < _starGrade);
            }
        }
    }


    #region 스테이지 버튼 눌렀을 때

    /// <summary>
    /// Each handler sends its slot's stage number; OnClick3 on row 0, for example, sends 3.
    /// StageItemControll stores that number before loading the Play scene.
    /// </summary>
    public void OnClick1()
    {
        StageItemControll.Instance.OnClickItem((Index * 6) + 1);
    }

    public void OnClick2()
    {
        StageItemControll.Instance.OnClickItem((Index * 6) + 2);
    }

    public void OnClick3()
    {
        StageItemControll.Instance.OnClickItem((Index * 6) + 3);
    }

    public void OnClick4()
    {
        StageItemControll.Instance.OnClickItem((Index * 6) + 4);
    }

    public void OnClick5()
    {
        StageItemControll.Instance.OnClickItem((Index * 6) + 5);
    }

    public void OnClick6()
    {
        StageItemControll.Instance.OnClickItem((Index * 6) + 6);
    }
    #endregion


}
