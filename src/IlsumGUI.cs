/*
 * When enabled, shows the round's grade: JudgeText takes the JudgeName entry at Hero2's JudgeNo,
 * and the animator plays the ninja or normal variant, with Fade turned on for ninja rounds. Idle
 * and FadeOff reset the animation and hide Fade.
 */
using UnityEngine;
using UnityEngine.UI;

public class IlsumGUI : MonoBehaviour {

	public Text JudgeText;
	public string[] JudgeName;

	public GameObject Fade;

	public Animator Ani;

	void OnEnable(){
		// JudgeName needs entries up to index 4, the highest JudgeNo that Hero2 sets.
		JudgeText.text = string.Empty + JudgeName[Hero2.Instance.JudgeNo];
		if(Hero2.Instance.IsNinjaMivolor){
			Ani.SetTrigger("Mivolor");
			Fade.SetActive(true);
		}
		else{
			Ani.SetTrigger("Normal");

		}
	}

	public void Idle(){
		Ani.SetTrigger("Idle");
	}

	public void FadeOff(){
		Fade.SetActive(false);
	}
}
