/*
 * Owns the scroll list of stage rows, six stages per row, and turns a chosen stage into a scene
 * change. Start sizes the scroll view from totalItem. OnClickItem saves the stage number under
 * "StageNo" and then loads the Play scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using RenbeVik.Samples;
using RenbeVik.InfinityScrollView;

public class StageItemControll : SingletonMono<StageItemControll>
{
    public GameObject LoadingGUI;
    public GameObject StartGameIntro;
    public InfinityScrollView infinityScroll1;

    int totalItem = 100;

    public int GetTotalItem()
    {
        return totalItem;
    }

    void Start()
    {
        Reload();
    }

    void Reload()
    {
        // Row count for the scroll view: 100 stages gives 16 full rows plus 1 for the remainder,
        // so 17.
        int _divResult = totalItem / 6;
        if (totalItem % 6 != 0)
        {
            _divResult = _divResult + 1;
        }

        infinityScroll1.Setup(_divResult);
        // The list is reloaded only when there is at least one full row of six stages.
        if (totalItem / 6 > 0)
        {
            infinityScroll1.InternalReload();
        }
    }

    public void OnClickItem(int index)
    {
        LoadingGUI.SetActive(true);
        PlayerPrefs.SetInt("StageNo", index);
        SceneManager.LoadScene("Play");


    }
}
