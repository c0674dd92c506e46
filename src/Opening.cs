/*
 * Runs the opening scene: forces 1920x1080 fullscreen and starts the "Opening" animation. On
 * request it saves stage 1 and theme 0, then loads the "Play2" scene half a second later. The skip
 * button is shown or hidden only when the toggle methods are called.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Opening : MonoBehaviour 
{
    public GameObject SkipButton;
    
	// Use this for initialization
	void Start () {
        Screen.SetResolution(1920, 1080, true);
        GetComponent<Animator>().SetTrigger("Opening");
	
	}

    public void GotoLobby()
    {
        StartCoroutine(GotoDelay());
    }

    public void SkipButtonOff()
    {
        SkipButton.SetActive(false);
    }
    public void SkipButtonOn()
    {
        SkipButton.SetActive(true);
    }

    IEnumerator GotoDelay()
    {
        PlayerPrefs.SetInt("StageNo", 1);
        PlayerPrefs.SetInt("CurrentThemeNo", 0);

        yield return new WaitForSeconds(0.5f);

        SceneManager.LoadScene("Play2");



        yield return null;
    }

}
