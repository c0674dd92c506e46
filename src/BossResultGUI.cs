/*
 * Plays the victory sequence when this panel is enabled and then records progress in PlayerPrefs.
 * For theme 0 it grows a hero-unlock card, using BossGUI's BossNo as the index into the sprite and
 * name arrays. For other themes it shows a treasure and adds that theme's gold through
 * MivolorDataCheck. In both cases it then opens the next theme and sets the stage, infinity and
 * boss clear keys before showing the main menu button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class BossResultGUI : MonoBehaviour {

    public GameObject HeroGet;
    public Image GetHeroImage;
    public Sprite[] GetHeroSprite;
    public Text HeroNameText;
    public string[] HeroName;
    public int[] GetGold;
    public GameObject FallingLeafs;
    public GameObject OpenIC;
    public GameObject Treasure;

    public GameObject GoldGetGUI;
    public Text GetGoldText;
    public GameObject MainMenuButton;
    public Text MnCountText;
	// Use this for initialization
    void OnEnable()
    {
        MnCountText.text = "X " + MivolorDataCheck.Instance.MNCount;

        StartCoroutine(NextStep());
    }

    
    IEnumerator NextStep()
    {
        FallingLeafs.SetActive(true);
        if(MivolorDataCheck.Instance.CurrentThemeNo == 0)
        {
            HeroGet.SetActive(true);
                GetHeroImage.sprite = GetHeroSprite[BossGUI.Instance.BossNo];
                HeroNameText.text = string.Empty + HeroName[BossGUI.Instance.BossNo] + " UNLOCKED!";

            // Twenty steps of 0.05 grow the scale from 0 to 0.95, one frame per step because the
            // wait is shorter than a frame; the scale then settles at 0.8.
            for (int i = 0; i < 20; i++)
            {
                float _size = i * 0.05f;
                yield return new WaitForSeconds(0.0001f);
                HeroGet.transform.localScale = new Vector3(_size, _size, 1f);
            }

            HeroGet.transform.localScale = new Vector3(0.8f,0.8f, 1f);
            yield return new WaitForSeconds(1f);
            OpenIC.SetActive(true);
        }
        else
        {
            Treasure.transform.localPosition = new Vector3(0f,50f,-15428.57f);
            GoldGetGUI.transform.localPosition = new Vector3(103f,50f,0f);
            OpenIC.transform.localPosition = new Vector3(0f,-167f,0f);
            yield return new WaitForSeconds(0.5f);
            Treasure.SetActive(true);
            yield return new WaitForSeconds(1f);
            // Gold is indexed by theme number, so GetGold needs an entry for every theme; the
            // counter text is refreshed after the award.
            MivolorDataCheck.Instance.GoldCount(GetGold[MivolorDataCheck.Instance.CurrentThemeNo]);

            GetGoldText.text = string.Empty + GetGold[MivolorDataCheck.Instance.CurrentThemeNo];

            GoldGetGUI.SetActive(true);


            yield return new WaitForSeconds(2f);
            OpenIC.SetActive(true);

            MnCountText.text = "X " + MivolorDataCheck.Instance.MNCount;
        }

        PlayerPrefs.SetInt("OpenTheme_" + (BossGUI.Instance.BossNo + 1), 1);

        // Only BossNo values 0 to 3 mark a stage clear. For example, BossNo 1 opens OpenTheme_2
        // and sets Theme2StageClear_1, while any higher number skips the switch.
        switch (BossGUI.Instance.BossNo + 1)
        {
            case 1:

                PlayerPrefs.SetInt("Theme1StageClear_1", 1);
                break;
            case 2:
                PlayerPrefs.SetInt("Theme2StageClear_1", 1);
                break;
            case 3:
                PlayerPrefs.SetInt("Theme3StageClear_1", 1);
                break;
            case 4:
                PlayerPrefs.SetInt("Theme4StageClear_1", 1);
                break;
        }

        PlayerPrefs.SetInt("OpenMissionListGUI", 0);

        PlayerPrefs.SetInt("InfinityOpen_" + BossGUI.Instance.BossNo, 1);

        PlayerPrefs.SetInt("BossClear_" + BossGUI.Instance.BossNo, 1);

        yield return new WaitForSeconds(0.5f);
        MainMenuButton.SetActive(true);
        yield return null;    
    }

    
}
