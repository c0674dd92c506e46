/*
 * Runs the hero through each round. After a short startup delay it loads the selected hero's stats
 * from a NinjaData asset and swaps in that hero's sprites. IlSumChecking opens a brief check
 * window, then PerfectCheck grades IlSumCount and PerfectCount. A miss or plain hit sets IsAttack,
 * so FixedUpdate runs the hero right until a Stop, Dead or Enemy trigger; a perfect sets
 * IsPerfect, so FixedUpdate dashes until x reaches 3.29 and AreaAdd resets the hero. TimeOut and
 * the Dead trigger both end in ContinueSelectDelay, and Continue resumes play through
 * ContinueDelay; shared state lives on Instance and the GM2 and MivolorDataCheck singletons.
 */
using UnityEngine;
using System.Collections;

public class Hero2 : MonoBehaviour {

	//#################################################################################################################
	//###인스턴스##########
	private static Hero2 _instance;
	/// <summary>
	/// Returns the component stored in Awake, or null before Awake has run or when no Hero2 exists.
	/// </summary>
	public static Hero2 Instance {
		get {
			if(!_instance) {
			}
			return _instance;
		}
	}
	//###인스턴스##########

	//###UI##########
	public GameObject CoutinueFogGUI;
	//###UI##########

	//#################################################################################################################

	//닌자
	NinjaData NinjaData;
	/// <summary>
	/// Captured in Start; AreaAdd snaps the hero back to it after every dash, stop or continue.
	/// </summary>
	Vector3 DefaultPosiotion;
	/// <summary>
	/// Guards the stage 1 tutorial in PerfectCheck so Tutorial(2) fires at most once per component
	/// lifetime.
	/// </summary>
	int _firstMivolor=0;
	/// <summary>
	/// Read from PlayerPrefs in Awake, where a missing key gives 0. It is saved as 1 on the first
	/// enemy hit in stages 1–3, so that tutorial step does not repeat in later sessions.
	/// </summary>
	public int FirstAttack;

	/// <summary>
	/// Seconds allowed per round, read from the hero's data. Continue adds 5, and the Dead trigger
	/// clamps negative values to 0.
	/// </summary>
	public float LimitTime;
	/// <summary>
	/// Super mode turns on when FeverCount reaches 3. It survives a missed round and is cleared at
	/// the end of Mivolor1Delay.
	/// </summary>
	public bool _IsSuperMivolorOn;
	public GameObject FeverKi;
	public bool IsAttack;
	public bool IsFail;
	public int NinjaMivolorGet =0;
	public int PerfectGet = 0;

	/// <summary>
	/// Index into IlsumGUI's JudgeName array: 0 after a stop or death, 3 for a perfect and 4 for a
	/// super perfect. AreaAdd passes 4 on to AllEnemyDie.
	/// </summary>
	public int JudgeNo;

	/// <summary>
	/// In ninja mode it is set to 5 together with IlSumCount, so PerfectCheck takes the perfect
	/// branch.
	/// </summary>
	public int PerfectCount = 0;
	public int PerfectMivolorNo = 0;
	public int GreatMivolorNo = 0;
	public bool IsPerfect;
	public bool IsNinjaMivolor = false;
	public GameObject MainCamera;

	//3. 이펙트 : 히어로스프라이트와 함께 공용스크립트 생성후 넣어주는변수
	public int HeroNo;
	
	public GameObject HeroSprite;
	public GameObject HeroMivolorEffect;
	public GameObject FallingLeafes;
	public GameObject HeroMivolorEffectPos;
	public GameObject IlSumCheck;
	public int IlSumCount=0;
	public int MivolorEffectNo;
	public bool IsStart;
	public bool IsIlSum;
	public bool IsStop;
	bool _ilsumStop=false;
	public bool IsMivolorFail;	
	public int CurrentIlSumCount=0;
	/// <summary>
	/// Stores the instance and loads the data in Awake, so other components can reach
	/// Hero2.Instance from their own Start.
	/// </summary>
	void Awake(){
		_instance = this;	
		// The as cast gives null if the asset is absent or of another type, and GetData would then
		// throw on list access.
		NinjaData = Resources.Load("GameData/NinjaData") as NinjaData;
		FirstAttack = PlayerPrefs.GetInt("FirstAttack");

	}

	void Start(){
		DefaultPosiotion = this.transform.localPosition;
		StartCoroutine(StartDelay());

	}

	/// <summary>
	/// HeroNo is read from MivolorDataCheck after a 0.01 s wait rather than directly in Start.
	/// </summary>
	IEnumerator StartDelay(){
		yield return new WaitForSeconds(0.01f);

		HeroNo = MivolorDataCheck.Instance.HeroNo;

		PerfectMivolorNo = GetData(HeroNo).perfectissenNo;

		LimitTime = GetData(HeroNo).limitTime;


		HeroSprite .GetComponent<HeroSpriteChange>().HeroSpriteChanging(HeroNo);

		yield return null;
	}


	//#################################################################################################################

	public NinjaData.Attribute GetData(int id) {
		// Find returns the first entry with a matching id, so duplicate ids resolve to the
		// earliest one; with no match it returns the type's default.
		NinjaData.Attribute item = NinjaData.list.Find((NinjaData.Attribute p) => { return p.id == id; });
		return item;
	}


	public float speed;
	float _y;
	float _x;

	/// <summary>
	/// Time.deltaTime inside FixedUpdate returns the fixed step. _y is sampled on every step and is
	/// used later for the effect height in MivolorEffectChoose.
	/// </summary>
	void FixedUpdate(){
		_y = this.transform.position.y;
		if(IsPerfect && !IsDie){
			_x = this.transform.localPosition.x;
			this.transform.Translate(Vector3.right * speed * Time.deltaTime );
			// _x is sampled before this step's move, so the hero moves once more past 3.29 before
			// AreaAdd snaps it back. For example, at speed 22 with a 0.02 s step that overshoot is
			// up to 22 × 0.02 = 0.44 units.
			if(_x >= 3.29f){
				this.transform.Translate(Vector3.right * 0 * Time.deltaTime);
				IsPerfect = false;
				HeroSprite.GetComponent<Animator>().SetTrigger("Win");
				AreaAdd();


			}
		}
		// Plain run at speed 4, or 2 during AttackDelay. It continues until a Stop trigger clears
		// IsAttack or a Dead trigger sets IsDie.
		if(IsAttack && !IsDie){
			_x = this.transform.localPosition.x;
			this.transform.Translate(Vector3.right * speed * Time.deltaTime );

		}

	}

	void MivolorAreaCheck(){

		IlSumCheck.transform.localScale = new Vector3(10, 0.04f, 0);
	
	}
	public void IlSumChecking(){
		StartCoroutine(IlSumCheckDelay());

	}
	
	

	/// <summary>
	/// Outside ninja mode the check object is active for 0.3 s after a 0.2 s delay, and the counts
	/// are graded only after it closes. Ninja mode skips the window and forces both counters to 5.
	/// Either path then runs PerfectCheck.
	/// </summary>
	IEnumerator IlSumCheckDelay(){
		if(!IsNinjaMivolor){
			yield return new WaitForSeconds(0.2f);
			IlSumCheck.SetActive(true);
			yield return new WaitForSeconds(0.3f);
			IlSumCheck.SetActive(false);
		}
		else if(IsNinjaMivolor){
			IlSumCount = 5;
			PerfectCount = 5;
		}
	
	
		PerfectCheck();
		yield return null;
		
	}

	/// <summary>
	/// Each call advances CurrentGameRoundNo and ends by zeroing IlSumCount. A count under 5 is a
	/// miss: fever is dropped unless super mode is on, and the hero runs at speed 4. Exactly 5 is a
	/// hit, and PerfectCount 5 on top of that makes it a perfect. A count above 5 matches neither
	/// branch.
	/// </summary>
	void PerfectCheck(){
		MivolorDataCheck.Instance.CurrentGameRoundNo += 1;
		 if(IlSumCount < 5){//잇센실패
			if(!_IsSuperMivolorOn){
				FeverKi.SetActive(false);
				FeverCount = 0;
				GM2.Instance.FeverMarkCheck(0);
			}
			GM2.Instance.IsPlayTime = true;
			IsIlSum = false;
			IsMivolorFail = true;
			PerfectCount = 0;
			speed = 4f;
			HeroSprite.GetComponent<Animator>().SetTrigger("Run");
			IsAttack = true;
		}
		else if(IlSumCount == 5){//판정결과에따른 분기
			IsIlSum = true;
			MivolorDataCheck.Instance.CurrentIlSumCombo += 1 ;
			MivolorDataCheck.Instance.CurrentPerfectCount += 1 ;
			//Perfect!!
			if(PerfectCount == 5){
				speed = 22f;
				
				JudgeNo =3;
				PerfectGet += 1;

				//퍼펙트 연발시 이펙트, 피버게이지 온
				if(!_IsSuperMivolorOn){
					// Three perfects in a row raise FeverCount to 1, 2, then 3; the third turns on
					// super mode and FeverKi. While super mode is on the counter stops growing
					// here, and the < 4 check keeps the mark display within 1–3.
					FeverCount += 1 ;
					if(FeverCount == 3){
							_IsSuperMivolorOn = true;
						FeverKi.SetActive(true);
					}
					if(FeverCount <4){
						GM2.Instance.FeverMarkCheck(FeverCount);
					}
				}
			
				// A super perfect needs ninja mode and super mode together. It spends the fever:
				// FeverKi goes off, the marks reset, and Mivolor1Delay later clears FeverCount. It
				// then plays the hero's effect pattern.
				if(IsNinjaMivolor && _IsSuperMivolorOn){//슈퍼잇센
					JudgeNo = 4;
					FeverKi.SetActive(false);
					NinjaMivolorGet++;
					MivolorDataCheck.Instance.CurrentSuperMivolorCount++;
					GM2.Instance.IsPlayTime = false;
					MainCamera.GetComponent<CameraFollow>().PerfectMivolorCamera();	
					FallingLeafes.SetActive(true);
					GM2.Instance.FeverMarkCheck(0);
					MivolorEffectChoose(GetData(HeroNo).perfectissenNo);
				}
				else{//퍼펙트잇센
					// IsPerfect makes FixedUpdate dash at speed 22. The stage 1 tutorial fires
					// only on the first such perfect.
					IsPerfect = true;
					if(MivolorDataCheck.Instance.TotalStageNo == 1 && _firstMivolor ==0){
						_firstMivolor++;
						GM2.Instance.Tutorial(2);
					}
					HeroSprite.GetComponent<Animator>().SetTrigger("IlSum");
					HeroMivolorEffect.GetComponent<Animator>().SetTrigger("Pattern_0");
				}
			}
				
			// Called for every 5-count hit, whether perfect or not.
			GM2.Instance.TrueMivolor();	
		}
		IlSumCount = 0;
	}

	/// <summary>
	/// Places the effect at x -3.255 and at the hero height last sampled in FixedUpdate, then hands
	/// timing to Mivolor1Delay.
	/// </summary>
	public void MivolorEffectChoose(int _no){
		IlSumCount = 0;
		
		
			
		HeroSprite.GetComponent<Animator>().SetTrigger("IlSum2");
		HeroMivolorEffectPos.transform.localPosition = new Vector3(-3.255f,_y,10);
		HeroMivolorEffect.SetActive(true);
		StartCoroutine(Mivolor1Delay(_no));
		
	}

	/// <summary>
	/// Maps the pattern number to MivolorEffectNo: 5→2, 6–8→4, 10→5, and any other number→3 (for
	/// example, 9 gives 3). The trigger uses the raw number, so 7 fires "Pattern_7". After 3 s of
	/// scaled time it ends super mode and clears FeverCount.
	/// </summary>
	IEnumerator Mivolor1Delay(int _no){
		switch(_no){
			case 5 : MivolorEffectNo = 2;
						break;
			case 6 : MivolorEffectNo = 4;
						break;
			case 7 : MivolorEffectNo = 4;
						break;
			case 8 : MivolorEffectNo = 4;
						break;
			case 10 : MivolorEffectNo =5;
						break;
				
			default : MivolorEffectNo = 3;
						break;
		}
		HeroMivolorEffect.GetComponent<Animator>().SetTrigger("Pattern_"+_no);
		yield return new WaitForSeconds(3f);	



		FeverCount=0;
		FallingLeafes.SetActive(false);
		HeroSprite.GetComponent<Animator>().SetTrigger("Jump");
		HeroMivolorEffect.GetComponent<Animator>().SetTrigger("Idle");
		_IsSuperMivolorOn = false;
		yield return null;
	}
	//#################################################################################################################
	public void TimeOut(){
		MivolorDataCheck.Instance.CurrentGameRoundNo += 1 ;
		GM2.Instance.NoPopUP =true;
		GM2.Instance.Available = false;
		GM2.Instance.IsPlayTime = false;
		GM2.Instance.BottomButtons.SetActive(false);
		IsDie = true;
		speed = 0;

		FeverCount = 0;
		PerfectCount  = 0;
		
		GM2.Instance.FeverMarkCheck(0);
		FeverKi.SetActive(false);
		IsStart = false;

		//속도조절(체감)
		Time.timeScale = 0.1f;


		HeroSprite.GetComponent<Animator>().SetTrigger("Die3");
		StartCoroutine(ContinueSelectDelay());		
	}

	/// <summary>
	/// The first wait runs on scaled time, so after TimeOut it lasts about 1 real second at 0.1
	/// before time returns to 1. After another 1.3 s the continue panel appears only if no continue
	/// has been used and an ad is ready. Otherwise the game ends with GameOver(2) when IsMuhan is
	/// set, and GameOver(0) if not.
	/// </summary>
	IEnumerator ContinueSelectDelay(){
		MivolorDataCheck.Instance.TimePause = true;
		GM2.Instance.InGameBGM.Pause();
		yield return new WaitForSeconds(0.1f);
		Time.timeScale = 1;
		yield return new WaitForSeconds(1.3f);
		if(!GM2.Instance.ContinueYes && UnityAdsCheck.Instance.UnityADSReady){
			GM2.Instance.ContinueGUI.SetActive(true);
		}
		else if(GM2.Instance.IsMuhan){
			GM2.Instance.GameOver(2);

		}
		else{
			GM2.Instance.GameOver(0);
		}
		yield return null;
	}
	//#################################################################################################################
	public void AreaAdd(){

		Instance.AreaNo += 1;
		MapController.Instance.HeroPosSelect();
		this.transform.localPosition = DefaultPosiotion;

		if(IsIlSum){

			if(JudgeNo ==4){
				GM2.Instance.AllEnemyDie(4);
			}
			else{
				GM2.Instance.AllEnemyDie(0);
			}
			
			
		}
	}

	/// <summary>
	/// Resets per-area grading flags. Fever is cleared here only in ninja mode.
	/// </summary>
	public void AreaClear(){

		PerfectCount = 0;
		IsIlSum = false;
		if(IsNinjaMivolor){
			FeverCount = 0;
			
			GM2.Instance.FeverMarkCheck(0);
		}

		JudgeNo = 0;
		IsStart = false;
		IsStop = false;
	}

	/// <summary>
	/// Setting ContinueYes means ContinueSelectDelay will not offer the continue panel again. This
	/// also adds 5 s and brings FeverKi back if super mode survived.
	/// </summary>
	public void Continue(){

		GM2.Instance.ContinueYes = true;
		GM2.Instance.IsPlayTime = false;
		GM2.Instance.CautionGUI.SetActive(false);
		Instance.LimitTime += 5f;
		if(_IsSuperMivolorOn){
			FeverKi.SetActive(true);
		}
		
		IsDie = false;	
		StartCoroutine(ContinueDelay());
	}

	/// <summary>
	/// The sprite's collider and physics, which the Dead trigger turned off, come back 0.5 s after
	/// AreaAdd repositions the hero. NextArea follows 0.5 s later, and the fog covers the reset for
	/// 2 s in total.
	/// </summary>
	IEnumerator ContinueDelay(){
		CoutinueFogGUI.SetActive(true);
		Instance.HeroSprite.GetComponent<Animator>().SetTrigger("Change");
		AreaAdd();
		yield return new WaitForSeconds(0.5f);
		HeroSprite.GetComponent<BoxCollider2D>().enabled = true; 
		HeroSprite.GetComponent<Rigidbody2D>().simulated = true; 
		yield return new WaitForSeconds(0.5f);		
		GM2.Instance.NextArea();
		yield return new WaitForSeconds(1f);	
		CoutinueFogGUI.SetActive(false);
		yield return null;
	}

	//#################################################################################################################
	public int FeverCount = 0;
	/// <summary>
	/// Each collider has one tag, so a single contact takes at most one of the branches below.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){

		string tagName = other.gameObject.tag;

		// A Stop ends a plain run only while attacking and alive. AreaAdd runs before NextArea is
		// requested.
		if (tagName == "Stop" && IsAttack && !IsDie) {
			this .transform.Translate(Vector3.right * 0 *Time.deltaTime  );	
			IsAttack = false;
			JudgeNo = 0;
			HeroSprite.GetComponent<Animator>().SetTrigger("Idle");
			AreaAdd();
			
			StartCoroutine(StopDelay());
		} 
		// Dead applies even when not attacking. It charges -100 through TimeAdd, turns off the
		// sprite's collider and physics until ContinueDelay turns them back on, and goes to the
		// continue choice.
		if(tagName == "Dead"){
			
			IsAttack = false;
			IsDie = true;
			this.transform.Translate(Vector3.right * 0 *Time.deltaTime  );
			IsIlSum = false;
			IsMivolorFail = true;
			FeverCount = 0;
			PerfectCount = 0;
			
			JudgeNo = 0;

			GM2.Instance.TimeAdd(-100f);
			GM2.Instance.CautionGUI.SetActive(true);
			if(LimitTime <= 0){
				LimitTime = 0;
			}		
			GM2.Instance.FeverMarkCheck(0);
			FeverKi.SetActive(false);
			GM2.Instance.IsPlayTime = false;
			IsStart = false;

			HeroSprite.GetComponent<BoxCollider2D>().enabled =false;
			HeroSprite.GetComponent<Rigidbody2D>().simulated = false;

			HeroSprite.GetComponent<Animator>().SetTrigger("Die3");
			StartCoroutine(ContinueSelectDelay());		
		}
		

		// Enemy contact during a plain run starts AttackDelay. The one-time tutorial is gated on
		// stages 1–3 and the saved FirstAttack flag.
		if(tagName == "Enemy" && IsAttack && !IsPerfect){
			if(MivolorDataCheck.Instance.TotalStageNo <= 3  && FirstAttack ==0){
				FirstAttack = 1;
				PlayerPrefs.SetInt("FirstAttack" , 1);
				GM2.Instance.Tutorial(1);
			}
			
			StartCoroutine(AttackDelay());
		}
	
	}
	IEnumerator StopDelay(){
		
		GM2.Instance.NextArea();
		yield return null;
	}

	/// <summary>
	/// Slows time to 0.7 and speed to 2 for the hit. The 0.2 s wait runs on scaled time, so it
	/// takes about 0.29 real seconds before speed 4 and normal time return.
	/// </summary>
	IEnumerator AttackDelay(){
		GM2.Instance.IsPlayTime = false;
		Time.timeScale = 0.7f;
		speed = 2f;
		HeroSprite.GetComponent<Animator>().SetTrigger("Attack");
		GM2.Instance.Damage();
		yield return new WaitForSeconds(0.2f);
		GM2.Instance.CautionGUI.SetActive(false);
		speed = 4f;
		Time.timeScale = 1f;
		yield return null;
	}



	//#################################################################################################################
	public int GoldLevel = 0;
	public int AreaNo;
	public bool IsDie;
	/// <summary>
	/// Raises GoldLevel by one when CurrentIlSumCount equals that level's threshold (1, 1, 2, 3, 4
	/// for levels 0–4), then restarts the count. For example, level 2 with a count of 2 moves to
	/// level 3. Level 5 is the top.
	/// </summary>
	public void GoldLevelCheck() {

		if(GoldLevel == 0 && CurrentIlSumCount==1){
			GoldLevel = 1;
			CurrentIlSumCount = 0;
		}

		else if(GoldLevel == 1 && CurrentIlSumCount==1){
			GoldLevel = 2;
			CurrentIlSumCount = 0;
		}
		else if(GoldLevel == 2 && CurrentIlSumCount==2){
			GoldLevel = 3;
			CurrentIlSumCount = 0;
		}
		else if(GoldLevel == 3 && CurrentIlSumCount==3){
			GoldLevel = 4;
			CurrentIlSumCount = 0;
		}
		else if(GoldLevel == 4 && CurrentIlSumCount==4){
			GoldLevel = 5;
			CurrentIlSumCount = 0;
		}
	}
}
