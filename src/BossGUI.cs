/*
 * Holds the boss fight's UI objects and life counter, reached through the static Instance that
 * Awake sets, so other scripts can use it only after this object has awoken. It also reloads
 * scenes and stops the background music.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BossGUI : MonoBehaviour {
    static BossGUI _instance;

    public GameObject TopGUI;
    public GameObject BattleStartGUI;

    public int BossLifeCount;
    public int BossNo;
    public GameObject BloodLineEvent;

    public GameObject BossLifes;
    public GameObject[] BossLife;

    public GameObject BossResultGUI;

    public GameObject BlackGUI;

    public GameObject SlashButton;

    public GameObject GameOverGUI;

    #region property

    public static BossGUI Instance
    {
        get
        {
            if (!_instance)
            {
                
            }
            return _instance;
        }
    }

    #endregion

    // Use this for initialization

    void Awake()
    {
        _instance = this;
        // 보스 생명력 표시용 GUI
        BossLifeCount = 5;
        BossNo = PlayerPrefs.GetInt("CurrentThemeNo");
    }

    /// <summary>
    /// Hides the icon at the current count, which BossBattle has already decremented. After the
    /// first hit the count is 4 and BossLife[4] turns off, and the last hit hides BossLife[0]. A
    /// negative count hides nothing.
    /// </summary>
    public void BosslifeDown()
    {
        if(BossLifeCount >= 0)
        {           
            BossLife[BossLifeCount].SetActive(false);
        }        
    }

    public void GUION()
    {
        TopGUI.SetActive(true);
    }

    public void Restart()
    {       
            SceneManager.LoadScene("Boss");        
    }

    public void MainLobby()
    {
            SceneManager.LoadScene("MainLobby2");
    }

    public void BGMOff()
    {
        GetComponent<AudioSource>().Stop();
    }
}
