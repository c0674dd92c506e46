using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// Boss-clear result panel: pays gold for the boss battle's mivolor count and shows the lobby button.
/// </summary>
public class BossEventClear : MonoBehaviour
{
	public GameObject BossBattle;
	public GameObject NextButton;
	public Text IlsumInfoText;
	public Text GoldBonusCountText;
	int _ilsumCount;
	int GoldCount;

	private void OnEnable()
	{
    // Gold is read fresh from PlayerPrefs so other saved gold is kept. The bonus is added on every
    // enable, so enabling the panel twice pays twice.
    GoldCount = PlayerPrefs.GetInt("GoldCount");
    _ilsumCount = BossBattle.GetComponent<BossBattle>().IlsumCount;

    IlsumInfoText.text = "MIVOLOR X" + _ilsumCount;
    // 1000 gold per mivolor: 7 mivolor adds 7000.
    int _goldValue = _ilsumCount * 1000;
    GoldCount += _goldValue;
    PlayerPrefs.SetInt("GoldCount", GoldCount);

    GoldBonusCountText.text = "" + _goldValue;
    StartCoroutine(NextDelay());
  }
  IEnumerator NextDelay()
  {


    // The lobby button waits 1.5s so the reward is seen first.
    yield return new WaitForSeconds(1.5f);



    NextButton.SetActive(true);
    yield return null;
  }

  public void MainLobby()
	{
		SceneManager.LoadScene("MainLobby");
	}

	void Update()
	{

	}
}
