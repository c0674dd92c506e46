/*
 * Lets the player buy the next Mivolor level with gold. The cost is 5000 times Hero's
 * MivolorLevel. OnEnable refreshes the labels and button each time the panel opens. LevelupButton
 * spends the gold, saves gold and level to PlayerPrefs, updates the stage-clear gold text and
 * refreshes again.
 */
using UnityEngine;
using UnityEngine.UI;

public class MivolorLevelGUI : MonoBehaviour
{
    public Button MivolorButton;
    public Image Katana;
    public Sprite[] KatanaSprite;
    public Text LevelUpValueText;
    public Text MivolorLevelText;
    public GameObject LevelUpEffect;
    private int _lvUpValue;
    private int _mivolorLevel;

    void OnEnable()
    {
        MivolorLevelUpGUICheck();
    }

    void MivolorLevelUpGUICheck()
    {
        _lvUpValue = Hero.Instance.MivolorLevel * 5000;
        LevelUpValueText.text = "LV. " + _lvUpValue;
        MivolorLevelText.text = string.Empty + Hero.Instance.MivolorLevel;

        // Strictly greater: at level 2 the cost is 10000, so 10000 gold keeps the button off and
        // 10001 turns it on.
        if (Hero.Instance.GoldCount > _lvUpValue)
        {
            MivolorButton.interactable = true;
        }
        else
        {
            MivolorButton.interactable = false;
        }
    }

    public void LevelupButton()
    {
        // Spends the cost computed by the last refresh, which OnEnable or the previous purchase
        // has set.
        Hero.Instance.GoldCount -= _lvUpValue;
        PlayerPrefs.SetInt("GoldCount", Hero.Instance.GoldCount);
        GM.Instance.StageClearGUI.GetComponent<StageClear>().TypingGoldMN();
        Hero.Instance.MivolorLevel++;
        PlayerPrefs.SetInt("MivolorLevel", Hero.Instance.MivolorLevel);
        MivolorLevelUpGUICheck();
    }
}
