/*
 * Reskins the hero's animation frames for one hero number. Each renderer in the Idle, Die, Jump,
 * Attack and Win groups (four each), the Run group (three) and the single Mivolor renderer takes
 * that hero's sprite from its matching array. DieSound and ChangeSound play entries 0 and 1 of
 * SoundEffect on this object's AudioSource.
 */
using UnityEngine;

public class HeroSpriteChange : MonoBehaviour {

	public SpriteRenderer[] Idle;
	public Sprite[] Idle0;
	public Sprite[] Idle1;
	public Sprite[] Idle2;
	public Sprite[] Idle3;

	public SpriteRenderer[] Die;
	public Sprite[] Die0;
	public Sprite[] Die1;
	public Sprite[] Die2;
	public Sprite[] Die3;

	public SpriteRenderer[] Jump;
	public Sprite[] Jump0;
	public Sprite[] Jump1;
	public Sprite[] Jump2;
	public Sprite[] Jump3;

	public SpriteRenderer[] Run;
	public Sprite[] Run0;
	public Sprite[] Run1;
	public Sprite[] Run2;

	public SpriteRenderer[] Attack;
	public Sprite[] Attack0;
	public Sprite[] Attack1;
	public Sprite[] Attack2;
	public Sprite[] Attack3;

	public SpriteRenderer[] Win;
	public Sprite[] Win0;
	public Sprite[] Win1;
	public Sprite[] Win2;
	public Sprite[] Win3;

	public SpriteRenderer   Mivolor;
	public Sprite[] Mivolor0;

	//0 : die
	//1 : change
	public AudioClip[] SoundEffect;


	/// <summary>
	/// Hero2 calls this from its StartDelay with the selected HeroNo. Every per-frame array needs
	/// an entry at _no; for example, _no 2 needs at least three sprites in each.
	/// </summary>
	public void HeroSpriteChanging(int _no){
		
		Idle[0].sprite = Idle0[_no];
		Idle[1].sprite = Idle1[_no];
		Idle[2].sprite = Idle2[_no];
		Idle[3].sprite = Idle3[_no];

		Die[0].sprite = Die0[_no];
		Die[1].sprite = Die1[_no];
		Die[2].sprite = Die2[_no];
		Die[3].sprite = Die3[_no];

		Jump[0].sprite = Jump0[_no];
		Jump[1].sprite = Jump1[_no];
		Jump[2].sprite = Jump2[_no];
		Jump[3].sprite = Jump3[_no];

		Run[0].sprite = Run0[_no];
		Run[1].sprite = Run1[_no];
		Run[2].sprite = Run2[_no];

		Attack[0].sprite = Attack0[_no];
		Attack[1].sprite = Attack1[_no];
		Attack[2].sprite = Attack2[_no];
		Attack[3].sprite = Attack3[_no];

		Win[0].sprite = Win0[_no];
		Win[1].sprite = Win1[_no];
		Win[2].sprite = Win2[_no];
		Win[3].sprite = Win3[_no];

		Mivolor.sprite = Mivolor0[_no];

	}

	/// <summary>
	/// Assigning a new clip and calling Play restarts the source with that sound, cutting off any
	/// clip already playing.
	/// </summary>
	public void DieSound(){
		GetComponent<AudioSource>().clip = SoundEffect[0];
		GetComponent<AudioSource>().Play( );
	}

	public void ChangeSound(){
		GetComponent<AudioSource>().clip = SoundEffect[1];
		GetComponent<AudioSource>().Play( );
	}
}
