/*
 * Runs one stage: a countdown that ends in a continue offer or a game over, and the chain from a
 * slash through the mivolor result to the next area or the stage clear. Awake loads the stage's
 * time limit from the StageLevel asset, and Start plays the opening timeline. Update drains
 * LimitTime only while IsGameStart and IsPlayTime are both true, so each coroutine pauses or
 * resumes the clock by flipping IsPlayTime. Slash hands off to Hero.Instance.IlSumChecking.
 * TrueMivolor, AllEnemyDie and NextArea then run as timed coroutines that share the public flags
 * exposed through Instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Advertisements;



public class GM : MonoBehaviour
{
	static GM _instance;
	StageLevel StageLevel;

	public GameObject UnityAds;
	public bool[] IsEnemyJump = new bool[5];
	public GameObject ShowDownGUI;
	public GameObject ContinueGUI;

	public Slider LimitTimeBar;
	public GameObject LimitTimeBonus;

	public bool IsPlayTime;

	public GameObject StaminaGUI;

	public bool IsAniStart;

	public bool IsCameraMove;

	public bool IsIlsumDie;

	public GameObject NextBattleGUI;

	public GameObject MiniMap;

	public AudioSource InGameBGM;

	public AudioClip[] BGM;

	public static GM Instance
	{
		get
		{
			if (!_instance) {
			}
			return _instance;
		}
	}

	public GameObject IlSumComboGUI;
	public Text IlSumComboText;
	public int StageNo;
	public GameObject GameStart;
	public GameObject MainCamera;
	public GameObject BottomButtons;
	public GameObject SlashButton;
	public GameObject SlowButton;
	public GameObject SlowOffButton;

	public bool isMapStop;

	public bool IsAreaStart;

	public float LimitTime;

	public bool IsGameStart;

	public GameObject LimitTimeText;

	public bool IsSlow;

	public GameObject IlSumGUI;

	public GameObject GameOverGUI;
	public GameObject StageClearGUI;


	public GameObject TotalInGameStarGUI;
	public GameObject[] InGameStarGrade;
	public int StarGradeValue;
	public GameObject[] StarGrade;

	public GameObject CurrentScoreText;

	public bool IsGameOver;
	public bool ContinueYes;
	public int ContinueNo;
	public int ADSNo;
	public bool UnityAdsReady;
	// Use this for initialization
	void Awake()
	{
		// Instance returns whatever is stored here, so it stays null until this Awake has run.
		_instance = this;
		Application.targetFrameRate = 30;
		StageLevel = Resources.Load("GameData/StageLevel") as StageLevel;
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run with no saved stage plays
		// stage 1.
		StageNo = PlayerPrefs.GetInt("StageNo");
		if(StageNo == 0)
		{
			StageNo = 1;
		}
		// The stage table must hold an entry for StageNo, because the limit and the slider range
		// are both read from it.
		LimitTime = GetData(StageNo).limitTime;
		LimitTimeBar.maxValue = LimitTime;
		LimitTimeBar.value = LimitTime;
	}

	void Start()
	{
		IlSumComboTexting();

		StartCoroutine(GameStartDelay());
		AreaTypeCheck();
		IsAreaStart = true;

	}

	/// <summary>
	/// Linear search that returns the first entry whose id matches.
	/// </summary>
	public StageLevel.Attribute GetData(int id)
	{
		StageLevel.Attribute data = StageLevel.list.Find(p => p.id == id);
		return data;

	}

	/// <summary>
	/// Copies the current area's type from the stage data onto the hero; an AreaNo outside 1 to 5
	/// leaves Hero.Instance.AreaType unchanged.
	/// </summary>
	void AreaTypeCheck()
	{
		switch (Hero.Instance.AreaNo)
		{
			case 1:
				Hero.Instance.AreaType = GetData(Instance.StageNo).Area1Type;
				break;
			case 2:
				Hero.Instance.AreaType = GetData(Instance.StageNo).Area2Type;

				break;
			case 3:
				Hero.Instance.AreaType = GetData(Instance.StageNo).Area3Type;
				break;
			case 4:
				Hero.Instance.AreaType = GetData(Instance.StageNo).Area4Type;
				break;
			case 5:
				Hero.Instance.AreaType = GetData(Instance.StageNo).Area5Type;
				break;

		}
	}

	/// <summary>
	/// Opening timeline: 2s start banner, 1s next-battle banner, a 0.5s pause, animations and BGM
	/// clip 1, then 0.5s more before the clock and buttons, about 4 seconds in all.
	/// </summary>
	IEnumerator GameStartDelay()
	{
		GameStart.SetActive(true);

		yield return new WaitForSeconds(2f);
		GameStart.SetActive(false);
		NextBattleGUI.SetActive(true);
		yield return new WaitForSeconds(1f);
		NextBattleGUI.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		IsAniStart = true;
		BGMPlay(1);
		yield return new WaitForSeconds(0.5f);
		IsPlayTime = true;
		IsGameStart = true;
		BottomButtons.SetActive(true);
		yield return null;
	}

	/// <summary>
	/// 0 stops the music and any other value indexes BGM, so this method never plays BGM[0].
	/// </summary>
	public void BGMPlay(int _no)
	{
		if (_no == 0)
		{
			InGameBGM.Stop();
		}
		else
		{
			InGameBGM.clip = BGM[_no];
			InGameBGM.Play();
		}
	}

	// Update is called once per frame
	void Update()
	{
		UnityAdsReady = UnityAds.GetComponent<UnityAdsCheck>().UnityADSReady;
		if (IsGameStart && IsPlayTime)
		{
			if (!IsSlow)
			{
				// The clock drops a fixed amount per frame rather than by Time.deltaTime; at the
				// 30 fps target, 30 frames take 0.99 off, or 0.3 in slow mode.
				LimitTime -= 0.033f;
			}
			else
			{
				LimitTime -= 0.01f;
			}

			LimitTimeText.GetComponent<Text>().text = LimitTime.ToString("N2");
			LimitTimeBar.value = LimitTime;

			// The display reads 0 once time runs out, but play goes on until -0.5, about 15 more
			// frames at 0.033 each.
			if (LimitTime <= 0)
			{
				LimitTimeText.GetComponent<Text>().text = string.Empty + 0;
			}
			if (LimitTime <= -0.5f)
			{
				InGameBGM.Pause();
				LimitTime = 0;
				// A continue is offered only while ContinueYes is false and an ad is ready;
				// otherwise the stage ends.
				if (!ContinueYes && UnityAdsReady)
				{
					Continue(1);
				}
				else
				{
					IsGameStart = false;
					GameOver();
				}
			}
		}

	}

	public void Continue(int _no)
	{
		// Clearing IsPlayTime freezes the Update countdown while the continue panel is shown.
		IsPlayTime = false;
		ContinueNo = _no;
		ContinueGUI.SetActive(true);
	}

	public void ContinuAds()
	{
		UnityAds.GetComponent<UnityAdsCheck>().ShowRewardedAd(2);
	}

	public void GameOver()
	{

		IsGameStart = false;
		isMapStop = true;
		IsGameOver = true;
		ContinueGUI.SetActive(false);
		StartCoroutine(GameoverDelay());
	}

	IEnumerator GameoverDelay()
	{
		GameOverGUI.SetActive(true);
		yield return new WaitForSeconds(1f);
	}

	public void IlSumComboTexting()
	{
		if(Hero.Instance.CurrentIlSumCombo > 0)
		{
			IlSumComboGUI.SetActive(true);
		}
        else
		{
			IlSumComboGUI.SetActive(false);
		}
		IlSumComboText.text = string.Empty + Hero.Instance.CurrentIlSumCombo;
	}

	public void StageClear()
	{
		IsGameStart = false;
		StageClearGUI.SetActive(true);

	}

	public void Slash()
	{
		// Hides the controls and stops the map so nothing moves while the hero checks the slash.
		BottomButtons.SetActive(false);
		Time.timeScale = 1;
		isMapStop = true;
		IsAreaStart = false;
		Hero.Instance.IlSumChecking();
	}

	public void TrueMivolor()
	{
		StartCoroutine(SlashDelay());
	}

	public void FailMivolor()
	{
		// Restores the flags that Slash cleared, so the clock, the map and the buttons run again.
		ContinueGUI.SetActive(false);
		IsAniStart = true;
		isMapStop = false;
		IsPlayTime = true;
		BottomButtons.SetActive(true);
	}

	IEnumerator SlashDelay()
	{
		// The clock stays stopped for the rest of this sequence, because nothing here sets
		// IsPlayTime back.
		IsPlayTime = false;
		yield return new WaitForSeconds(0.1f);
		Time.timeScale = 1;
		Hero.Instance.TotalIISum++;
		Hero.Instance.CurrentIlSumCombo++;
		Hero.Instance.CurrentIlSumCount++;
		IlSumComboTexting();
		inGameStarGradeCheck(StarGradeValue);
		// The total and the combo are written to PlayerPrefs as soon as they are increased.
		PlayerPrefs.SetInt("TotalIlSum", Hero.Instance.TotalIISum);
		PlayerPrefs.SetInt("CurrentIlSumCombo", Hero.Instance.CurrentIlSumCombo);
		yield return new WaitForSeconds(1f);
        IlSumGUI.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		LimitTimeBonus.SetActive(true);
		// A successful mivolor grants 3 seconds, so 10.5 left becomes 13.5.
		LimitTime += 3;
		LimitTimeBar.value = LimitTime;
		LimitTimeText.GetComponent<Text>().text = LimitTime.ToString("N2");
		yield return new WaitForSeconds(1.5f);
		LimitTimeBonus.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		TotalInGameStarGUI.SetActive(true);

		yield return null;
	}

	public void StaminaBonus(int _value)
	{
		StaminaGUI.GetComponent<Stamina>().StaminaBouns(_value);
	}

	public void AllEnemyDie()
	{
		StartCoroutine(AllEnemyDieDelay());
	}

	IEnumerator AllEnemyDieDelay()
	{
		IsIlsumDie = true;
		// WaitForSeconds runs in scaled time, so at a time scale of 0.2 this 0.2s wait lasts about
		// one real second.
		Time.timeScale = 0.2f;
		yield return new WaitForSeconds(0.2f);
		Time.timeScale = 1;
		MiniMap.GetComponent<MiniMap>().MapIlSumChecking(Hero.Instance.AreaNo);
		// The jump flags are cleared so the next area starts with no enemy marked as jumping.
		for (int i = 0; i < IsEnemyJump.Length; i++)
		{
			IsEnemyJump[i] = false;
		}
		yield return new WaitForSeconds(0.9f);
		IlSumGUI.SetActive(false);
		NextArea();
		yield return null;
	}

	/// <summary>
	/// The choice is made from the StarGradeValue field, not the argument. Values 1 to 3 light star
	/// index value minus 1, other values light nothing, and stars already lit stay on.
	/// </summary>
	public void inGameStarGradeCheck(int _no)
	{
		if(StarGradeValue == 1)
		{
			InGameStarGrade[0].SetActive(true);
		}
		else if(StarGradeValue == 2)
		{
			InGameStarGrade[1].SetActive(true);
		}
		else if (StarGradeValue == 3)
		{
			InGameStarGrade[2].SetActive(true);
		}
	}

	public void NextArea()
	{
		StartCoroutine(NextAreaDelay());
	}

	IEnumerator NextAreaDelay()
	{
		Debug.Log("Hero.Instance.AreaNo" + Hero.Instance.AreaNo);
		yield return new WaitForSeconds(0.5f);
		Time.timeScale = 1;

		// AreaNo 6 is treated as the last area: it shows the showdown banner instead of moving the
		// camera, then clears the stage 0.5s later. Areas up to 5 get a 1.3s camera move and then
		// the next-area setup, and values above 6 take neither branch.
		if (Hero.Instance.AreaNo != 6)
		{
			IsCameraMove = true;
		}

		else
		{

			ShowDownGUI.SetActive(true);
		}
		yield return new WaitForSeconds(1.3f);
		IsCameraMove = false;
		if (Hero.Instance.AreaNo == 6)
		{
			yield return new WaitForSeconds(0.5f);
			ShowDownGUI.SetActive(false);
			StageClear();
		}
		else if (Hero.Instance.AreaNo <= 5)

		{
			// The hero is repositioned and AreaClear runs before the map restarts. AreaTypeCheck
			// comes last, so it reads the AreaNo that AreaClear leaves.
			MapControl.Instance.HeroPosSelect();
			Hero.Instance.AreaClear();
			isMapStop = false;


			NextBattleGUI.SetActive(true);

			yield return new WaitForSeconds(0.5f);

			IsAreaStart = true;
			MiniMap.GetComponent<MiniMap>().NextAreaMap(Hero.Instance.AreaNo);



			yield return new WaitForSeconds(0.5f);
			IsAniStart = true;
			NextBattleGUI.SetActive(false);


			yield return new WaitForSeconds(0.6f);
			BottomButtons.SetActive(true);
			IsPlayTime = true;
			AreaTypeCheck();
		}
		yield return null;
	}
}
