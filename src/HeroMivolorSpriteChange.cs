/*
 * Swaps six sprite renderers to the selected hero's variants. The hero number is read from
 * MivolorDataCheck 0.1 s after Start, and SprtieChange indexes all six sprite arrays with it.
 * Until that read, _heroNo is 0, so an earlier call shows hero 0's sprites.
 */
using UnityEngine;
using System.Collections;

public class HeroMivolorSpriteChange : MonoBehaviour {

	public SpriteRenderer[] HeroSprite;
	
	public Sprite[] HeroSprtie0;
	public Sprite[] HeroSprtie1;
	public Sprite[] HeroSprtie2;
	public Sprite[] HeroSprtie3;
	public Sprite[] HeroSprtie4;
	public Sprite[] HeroSprtie5;

	int _heroNo;

	void Start(){
		StartCoroutine(StartDelay());
	}

	IEnumerator StartDelay(){
		

		yield return new WaitForSeconds(0.1f);
		_heroNo = MivolorDataCheck.Instance.HeroNo;

		yield return null;
	}


	/// <summary>
	/// Every array needs an entry at _heroNo, and HeroSprite needs six renderers, or indexing
	/// throws.
	/// </summary>
	public void SprtieChange(){

		HeroSprite[0].sprite = HeroSprtie0[_heroNo];
		HeroSprite[1].sprite = HeroSprtie1[_heroNo];
		HeroSprite[2].sprite = HeroSprtie2[_heroNo];
		HeroSprite[3].sprite = HeroSprtie3[_heroNo];
		HeroSprite[4].sprite = HeroSprtie4[_heroNo];
		HeroSprite[5].sprite = HeroSprtie5[_heroNo];
		
	}
}
