/*
 * Shows one of four fixed tutorial lines chosen by step number; any number outside 0–3 leaves the
 * text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameTutorial : MonoBehaviour {

	public Text TutorialText;
	void Start () {

	}
	public void TutorialTexting(int _no){
		
		switch(_no){

		case 0:	TutorialText.text = "1. 족자는 다양한 방식으로 움직입니다.";
			break;

		case 1:	TutorialText.text = "2. 족자가 하나로 모이는 타이밍이 있습니다.";
			break;

		case 2:	TutorialText.text = "3. 그때를 노려 스와이프 하세요.";
			break;

		case 3:	TutorialText.text = "4. 당신의 순발력에 도전하세요!";
			break;
		}

	}
}
