/*
 * Each time the object is enabled, its three jump renderers take the sprites of the hero currently
 * selected in MivolorDataCheck, so a hero change shows the next time it appears.
 */
using UnityEngine;

public class HeroSpriteMainLobby2 : MonoBehaviour {

	public SpriteRenderer[] HeroJump;
	public Sprite[] HeroJump0;
	public Sprite[] HeroJump1;
	public Sprite[] HeroJump2;
	void OnEnable () {
		HeroChange();
	}
	
	void HeroChange(){
		HeroJump[0].sprite = HeroJump0[MivolorDataCheck.Instance.HeroNo];
		HeroJump[1].sprite = HeroJump1[MivolorDataCheck.Instance.HeroNo];
		HeroJump[2].sprite = HeroJump2[MivolorDataCheck.Instance.HeroNo];
	}
}
