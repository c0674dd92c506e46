/*
 * Drives one round of the mission mode: the start-up timeline, the optional tutorial, the slash
 * and super-mivolor sequences, fever marks, moving between areas, and the end screens with
 * interstitial ad pacing. GameStartDelay and TutorialCloseDelay bring the round into play. Slash
 * or SuperMivolor stops play and hands off to Hero2.Instance.IlSumChecking, while TrueMivolor,
 * FailMivolor and AllEnemyDie run their own coroutines. NextAreaDelay either moves to the next
 * area or calls GameOver, whose EndNo picks the end screen in ChooseEnd. Play and input are gated
 * by the shared public flags IsPlayTime, Available, IsMapStop and NoPopUP, which each sequence
 * clears and later restores.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GM2 : MonoBehaviour
{
	static GM2 _instance;
	public bool Adviewed;

	public GameObject Admob;
	public bool ADSOK;

	public int EndNo;

	public GameObject[] TutorialBox;
	public int ADSPlayCount;
	public GameObject NextAreaGUI;

	public bool IsFeverOn;

	public bool DragCancel;


	public int PatternNo;

	public GameObject MissionInfoGUI;


	public GameObject RoundTime;

	public bool IsCleared;

	public bool IsMuhan;

	public GameObject GameSet;

	public GameObject MissionClearGUI;

	public GameObject GameOverGUI;

	public bool NoPopUP;

	public GameObject NinjaIssnButtonGUI;
	public GameObject BottomButtons;

	public GameObject CautionGUI;

	public Text RoundText;
	public bool Available;

	public GameObject FeverEvent;


	public int DontTutorialCheckCount;
	public GameObject DontTutorialCheck;

	public int TutorialCount;

	public GameObject Fade;

	public Text GradeNameText;
	public Text CurrentStatusText;

	public GameObject[] FeverMark;

	public GameObject Finger;


	public Text LifeCountText;

	public GameObject GameStartGUI;

	public GameObject TimeBar;

	public bool _IsCoinMove;

	public GameObject MNCountGUI;


	public GameObject IlSumGUI;


	public Text IlSumComboText;

	public GameObject ContinueGUI;
	public GameObject ResultGUI;

	public AudioSource InGameBGM;

	public AudioClip[] InGameBGMClip;

	public bool IsSlow;

	public static GM2 Instance
	{
		get
		{
			if (!_instance) {
			}
			return _instance;
		}
	}
	public int LifeValue;

	public bool IsPlayTime;

	public bool ContinueYes;

	public bool IsGameStart;

	public bool IsMapStop;

	public bool IsIlsumDie;

	public bool IsCameraMove;


	// Use this for initialization
	void Awake()
	{
		_instance = this;
		Application.targetFrameRate = 30;
		// Forces 1920x1080 fullscreen alongside the 30 fps target.
		Screen.SetResolution(1920, 1080, true);
		// PlayerPrefs.GetInt yields 0 for missing keys, so on a first launch ADSPlayCount starts
		// at 0 and the first game over counts as play 1.
		LifeValue = PlayerPrefs.GetInt("LifeValue");
		TutorialCount = PlayerPrefs.GetInt("TutorialCount");

		ADSPlayCount = PlayerPrefs.GetInt("ADSPlayCount");
	}

	void Start()
	{
		// NoPopUP stays true through the start timeline until GameStartDelay clears it after the
		// round banner.
		NoPopUP = true;
		MivolorDataCheck.Instance.SceneNo = 2;
		StartCoroutine(GameStartDelay());
	}

	private void Update()
	{
		// The status text is refreshed only after GameStartDelay has set _isloaded.
		if (_isloaded)
		{
			CurrentStatusText.text = "현재 패턴 번호: " + PatternNo;

		}
	}

	bool _isloaded;

	IEnumerator GameStartDelay()
	{
		GameStartGUI.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		Debug.Log("광고제거 안되냐?" + MivolorDataCheck.Instance.rhkdrhwprj);
		// Missions of type "Muhan" get BGM clip 1 and all others clip 0; the clip is only assigned
		// here and starts playing in TutorialCloseDelay.
		if (MissionDataCheck.Instance.GetData(MivolorDataCheck.Instance.TotalStageNo).MissionType == "Muhan")
		{

			InGameBGM.clip = InGameBGMClip[1];

		}
		else
		{

			InGameBGM.clip = InGameBGMClip[0];

		}
		_isloaded = true;
		// When rhkdrhwprj is 1 the Admob object is destroyed, and GameOver checks the same value
		// before asking it for an interstitial.
		if (MivolorDataCheck.Instance.rhkdrhwprj == 1)
		{
			Destroy(Admob);
		}

		RoundText.text = "ROUND " + MivolorDataCheck.Instance.CurrentGameRoundNo;
		yield return new WaitForSeconds(0.1f);
		if (IsMuhan)
		{
			RoundTime.SetActive(false);
		}
		TimeBar.SetActive(true);

		yield return new WaitForSeconds(2.5f);
		GameStartGUI.SetActive(false);

		NoPopUP = false;
		MissionInfoGUI.SetActive(true);

		yield return new WaitForSeconds(2);
		// Stage 1 shows the first tutorial box and waits for TutorialClose to be called. Every
		// other stage destroys all the boxes and starts play at once.
		if (MivolorDataCheck.Instance.TotalStageNo == 1)
		{
			MissionInfoGUI.SetActive(false);
			TutorialBox[0].SetActive(true);
		}
		else
		{
			for (int i = 0; i < TutorialBox.Length; i++)
			{
				Destroy(TutorialBox[i]);
			}
			TutorialClose();
		}

		FeverCountCheck();

	}

	/// <summary>
	/// Fills the fever marks only when the count is 0 and the hero's perfectBonus is not zero. For
	/// example, a perfectBonus of 2 lights FeverMark[0] and FeverMark[1], so perfectBonus must not
	/// exceed FeverMark.Length.
	/// </summary>
	public void FeverCountCheck()
	{
		if (Hero2.Instance.FeverCount==0 && Hero2.Instance.GetData(MivolorDataCheck.Instance.HeroNo).perfectBonus != 0)
		{
			Hero2.Instance.FeverCount = Hero2.Instance.GetData(MivolorDataCheck.Instance.HeroNo).perfectBonus;
			for (int i = 0; i < Hero2.Instance.FeverCount; i++)
			{
				FeverMark[i].SetActive(true);
			}
		}
	}

	public void TutorialClose()
	{

		StartCoroutine(TutorialCloseDelay());
	}



	public void DontTutorail()
	{
		// The value 4 or 0 is only saved here; Awake reads it back into TutorialCount on the next
		// load.
		PlayerPrefs.SetInt("TutorialCount", 4);
		DontTutorialCheck.SetActive(true);
	}

	public void OpenDontTutorail()
	{
		PlayerPrefs.SetInt("TutorialCount", 0);
		DontTutorialCheck.SetActive(false);
	}


	/// <summary>
	/// Brings the round into play after 0.2s, a 0.5s banner and 0.5s more, about 1.2 seconds in
	/// all.
	/// </summary>
	IEnumerator TutorialCloseDelay()
	{


		if (MivolorDataCheck.Instance.TotalStageNo == 1)
		{
			TutorialBox[0].SetActive(false);
		}


		MissionInfoGUI.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		NextAreaGUI.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		NextAreaGUI.SetActive(false);
		yield return new WaitForSeconds(0.5f);

		// MapChoose runs before AniStart, and both use the current AreaNo.
		MapController.Instance.MapChoose(Hero2.Instance.AreaNo);
		MapController.Instance.AniStart(Hero2.Instance.AreaNo);
		InGameBGM.Play();
		BottomButtons.SetActive(true);
        IsPlayTime = true;
		IsGameStart = true;

		Finger.SetActive(true);
		Available = true;
		DragCancel = false;
		yield return null;

	}

	public void MnCounting()
	{
		GetComponent<MnCountGUI>().MnCounting();
	}

	/// <summary>
	/// A positive value other than 4 plays the fever banner and then lights mark value minus 1, so
	/// 2 lights FeverMark[1]. A value of 4 does nothing, 0 clears every mark, and a negative value
	/// does nothing.
	/// </summary>
	public void FeverMarkCheck(int _value)
	{
		if (_value > 0)
		{

			if (_value != 4)
			{

			StartCoroutine(FeverMarkCheckDelay(_value));
			}
		}
		else if (_value == 0)
		{
			for (int i = 0; i < FeverMark.Length; i++)
			{
				FeverMark[i].SetActive(false);
			}
		}
	}

	IEnumerator FeverMarkCheckDelay(int _value)
	{
		FeverEvent.SetActive(true);
		yield return new WaitForSeconds(1f);
		FeverEvent.SetActive(false);
		FeverMark[_value - 1].SetActive(true);
		yield return null;
	}

	public void Slash()
	{
		// Clearing Available and IsPlayTime blocks input and the clock while the hero checks the
		// hit, and NoPopUP stays true until NextAreaDelay clears it.
		Available = false;
		BottomButtons.SetActive(false);
        MapController.Instance.FrameOff();
        IsPlayTime = false;
        Time.timeScale = 1;
		IsMapStop = true;
		Hero2.Instance.IlSumChecking();
		NoPopUP = true;

	}

	public void SuperMivolor()
	{
		Available = false;
		IsPlayTime = false;
		Time.timeScale = 1;
		IsMapStop = true;
		// IsNinjaMivolor is set before the map reset, so the hero's check 0.5 seconds later sees
		// it.
		Hero2.Instance.IsNinjaMivolor = true;
		BottomButtons.SetActive(false);
		NinjaIssnButtonGUI.SetActive(false);
		// The map and hero are reset under the fade, and the hit check waits 0.5s in
		// SuperMivolorDelay.
		GM2.Instance.Fade.SetActive(true);
		MapController.Instance.MapPosDefault();
		MapController.Instance.HeroPosSelect();
		MapController.Instance.MapDefault(Hero2.Instance.AreaNo);
		MapController.Instance.FrameOff();
		IsPlayTime = false;
		IsMapStop = true;
		StartCoroutine(SuperMivolorDelay());
	}

	IEnumerator SuperMivolorDelay()
	{
		yield return new WaitForSeconds(0.5f);
		Hero2.Instance.IlSumChecking();
		yield return null;

	}


	public void TrueMivolor()
	{
		StartCoroutine(SlashDelay());
	}

	IEnumerator SlashDelay()
	{
		IlSumGUI.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		Time.timeScale = 1;
		
		IlSumComboText.text = string.Empty + MivolorDataCheck.Instance.CurrentIlSumCombo;
		yield return new WaitForSeconds(1.5f);
		// The time bonus depends on JudgeNo: 4 adds heal plus 2.5, 3 adds heal, and any other
		// value adds nothing. With a heal of 2 that is 4.5 or 2 seconds.
		if(Hero2.Instance.JudgeNo==4)
		{
			TimeAdd(Hero2.Instance.GetData(MivolorDataCheck.Instance.HeroNo).heal + 2.5f);
		}
		else if (Hero2.Instance.JudgeNo == 3)
		{
			TimeAdd(Hero2.Instance.GetData(MivolorDataCheck.Instance.HeroNo).heal);
		}
		yield return new WaitForSeconds(3f);


		yield return null;
	}

	public void FailMivolor()
	{
    ContinueGUI.SetActive(false);
    IsMapStop = false;
    StartCoroutine(FailMivolorDelay());
	}

	IEnumerator FailMivolorDelay()
	{
      // The clock and input resume one second after the failure, not at once.
      yield return new WaitForSeconds(1f);
      IsMapStop = false;
      IsPlayTime = true;
      Available = true;
      BottomButtons.SetActive(true);
        yield return null;
	}

	public void TimeAdd(float _value)
	{
		TimeBar.GetComponent<Limitime>().TimeBonus(_value);
	}

	/// <summary>
	/// Shows the caution panel and lets the Limitime component on the time bar apply the hit.
	/// </summary>
	public void Damage()
	{
		CautionGUI.SetActive(true);
		TimeBar.GetComponent<Limitime>().AttackDamage();
	}

	public void AllEnemyDie(int _no)
	{
		StartCoroutine(AllEnemyDieDelay(_no));
	}

	IEnumerator AllEnemyDieDelay(int _no)
	{
		IsIlsumDie = true;
		// Same slow-down as in GM: 0.2 scaled seconds at a time scale of 0.2 last about one real
		// second.
		Time.timeScale = 0.2f;
		yield return new WaitForSeconds(0.2f);
		Time.timeScale = 1;
		yield return new WaitForSeconds(0.9f);
		IlSumGUI.SetActive(false);
		NextArea();
		yield return null;
	}

	public void ContinuAds()
	{
    ContinueGUI.SetActive(false);
    // Adviewed is set before the rewarded ad, so an app pause while it plays does not open the
    // exit popup.
    Adviewed = true;
    UnityAdsCheck.Instance.ShowRewardedAd(0);

  }

	public void NextArea()
	{
		StartCoroutine(NextAreaDelay());
	}

	IEnumerator NextAreaDelay()
	{
		MapController.Instance.MapPostion(Hero2.Instance.AreaNo);
		NinjaIssnButtonGUI.GetComponent<Button>().interactable = false;
		// The mission check runs before the one-second wait, and IsCleared decides the branch
		// below.
		MissionDataCheck.Instance.MissionClearCheck();


		yield return new WaitForSeconds(1f);

		Time.timeScale = 1;
		// Three fever marks start fever: the ninja-mivolor button is shown and the marks are
		// cleared.
		if (Hero2.Instance.FeverCount == 3)
		{
			IsFeverOn = true;
			if (MivolorDataCheck.Instance.TotalStageNo == 1)
			{
				Tutorial(3);
			}
			yield return new WaitForSeconds(0.6f);
			IsFeverOn = false;
			BottomButtons.SetActive(true);
			NinjaIssnButtonGUI.SetActive(true);
			FeverMarkCheck(0);
		}
		// A cleared non-Muhan mission ends with EndNo 1 and a cleared Muhan run with EndNo 2; the
		// fever block above runs first in both cases.
		if (IsCleared && !IsMuhan)
		{
			GameOver(1);
		}
		else if (IsCleared && IsMuhan)
		{
			GameOver(2);
		}
		else if (!IsCleared)
		{
			IsCameraMove = true;
			MapController.Instance.FrameOn();
			IsMapStop = false;

			yield return new WaitForSeconds(0.6f);

			// AniDefaut gets AreaNo - 1 and runs before AreaClear, while MapChoose and AniStart
			// run after it with AreaNo.
			MapController.Instance.AniDefaut(Hero2.Instance.AreaNo-1);

			MapController.Instance.HeroPosSelect();
			Hero2.Instance.AreaClear();


			BottomButtons.SetActive(true);
			yield return new WaitForSeconds(0.1f);

			MapController.Instance.MapChoose(Hero2.Instance.AreaNo);
			yield return new WaitForSeconds(0.2f);
			RoundText.text = "ROUND " + MivolorDataCheck.Instance.CurrentGameRoundNo;
			NextAreaGUI.SetActive(true);

			yield return new WaitForSeconds(0.4f);

			NextAreaGUI.SetActive(false);
			MapController.Instance.AniStart(Hero2.Instance.AreaNo);
			yield return new WaitForSeconds(0.1f);
			// The ninja button is re-enabled only when the hero's _IsSuperMivolorOn is set;
			// otherwise it stays disabled from the top of this coroutine.
			if (Hero2.Instance._IsSuperMivolorOn)
			{
				NinjaIssnButtonGUI.GetComponent<Button>().interactable = true;
			}
      // Restores the drag state and every gate cleared by Slash, then FeverCountCheck may refill
      // the marks.
      GetComponent<DragMoving>().Initialization();
      Available = true;
      DragCancel = false;
      IsPlayTime = true;
      NoPopUP = false;
      MivolorDataCheck.Instance.TimePause = false;
      FeverCountCheck();
    }
    yield return null;
	}

	public void GameOver(int _value)
	{
    IsGameStart = false;
    IsMapStop = true;
    // EndNo is read by ChooseEnd after the 0.5s delay in GameoverChooseDelay.
    EndNo = _value;
    FeverMarkCheck(0);
    InGameBGM.Stop();
    ContinueGUI.SetActive(false);
		TimeBar.SetActive(false);
		ADSPlayCount++;
		if (MivolorDataCheck.Instance.rhkdrhwprj != 1)
		{

		// Pacing trace: play 1 checks; play 4 is bumped to 5 and checks; play 8 checks, then 12,
		// 16 and so on. Plays 2, 3, 6 and 7 do not check.
		if (ADSPlayCount == 1 || ADSPlayCount % 4 == 0)
		{
			if (ADSPlayCount == 4)
			{
				ADSPlayCount = 5;
			}
			Admob.GetComponent<AdmobManager>().InterstitialAdCheck();
		}
		}
		// The count is saved on every game over, including when the ad branch is skipped.
		PlayerPrefs.SetInt("ADSPlayCount", ADSPlayCount);
		StartCoroutine(GameoverChooseDelay());
	}

	public void Continue(int _no)
	{
      IsPlayTime = false;
      ContinueGUI.SetActive(true);
    }

	IEnumerator GameoverChooseDelay()
	{
    yield return new WaitForSeconds(0.5f);
    Debug.Log("ADSOK = " + ADSOK);
    // ADSOK decides whether the interstitial is shown and counted, and ChooseEnd runs either way.
    if (ADSOK)
    {
        Admob.GetComponent<AdmobManager>().ShowInterstitialAd();

        MivolorDataCheck.Instance.ADSViewCounting();
    }
		ChooseEnd();
	}

	public void ChooseEnd()
	{
    // 0 shows the game-over panel, 1 shows GameSet for 2s before the mission-clear panel, and 2
    // shows the result panel after 0.5s. Other values show nothing.
    switch (EndNo)
    {
      case 0:
        StartCoroutine(GameoverDelay());
        break;
      case 1:
        StartCoroutine(MissionClearDelay());
        break;
      case 2:
        StartCoroutine(MuhanClearDelay());
        break;
      default:
        break;
    }
  }

  IEnumerator GameoverDelay()
	{
		GameOverGUI.SetActive(true);
		yield return new WaitForSeconds(1f);
	}

	IEnumerator MuhanClearDelay()
	{

		yield return new WaitForSeconds(0.5f);
		ResultGUI.SetActive(true);
		yield return new WaitForSeconds(1f);
	}



	IEnumerator MissionClearDelay()
	{

		GameSet.SetActive(true);
		yield return new WaitForSeconds(2f);
		GameSet.SetActive(false);
		MissionClearGUI.SetActive(true);
		yield return new WaitForSeconds(1f);
	}

	public void Tutorial(int _no)
	{
		StartCoroutine(TutorialDelay(_no));
	}

	/// <summary>
	/// TutorialBox[_no] must still exist, and only stage 1 keeps the boxes. Each box stays up for 2
	/// seconds.
	/// </summary>
	IEnumerator TutorialDelay(int _no)
	{
		TutorialBox[_no].SetActive(true);
		yield return new WaitForSeconds(2f);
		TutorialBox[_no].SetActive(false);
		yield return new WaitForSeconds(1f);

	}

	void OnApplicationPause(bool _pause)
	{
    // Leaving the app mid-round opens the exit popup unless Adviewed was set by ContinuAds.
    if (_pause)
    {
      if (IsGameStart)
      {
        if (!Adviewed)
        {
          GetComponent<BackBtn>().ExitPopUp();
        }
      }
    }
  }
}
