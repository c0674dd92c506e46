/*
 * Reads owned-hero flags from PlayerPrefs keys HeroGet_0 through HeroGet_99, with missing keys
 * giving 0, and adds them into _heroCount.
 */
using UnityEngine;

public class HeroOrder : MonoBehaviour {

	public int[] HeroGet = new int[100];  // 목록(겟)
	int _heroCount;

	public void HeroOrderSetting(){

		for(int i =0; i < HeroGet.Length; i++){
			//아이탬얻으면 0-> 1로변경
			HeroGet[i] = PlayerPrefs.GetInt("HeroGet_"+i);
			_heroCount += HeroGet[i];
		}		
	}

}
