/*
 * Runs the title screen. Start forces 1920x1080 fullscreen, resets "ADSPlayCount" to 0, sets
 * "Theme0StageClear_1" to 1 and captures the "FirstGame" flag. GameStart plays the Open animation,
 * and the coroutine then picks the next scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using RenbeVik.Samples;

public class Title : MonoBehaviour
{
    public GameObject LoadingGUI;

    public Text VerText;

    public string VernName;

    int _firstGame;
	// Use this for initialization
    void Start()
    {
        Screen.SetResolution(1920, 1080, true);
        
        _firstGame = PlayerPrefs.GetInt("FirstGame");

        VerText.text = VernName;

        PlayerPrefs.SetInt("ADSPlayCount", 0);

        PlayerPrefs.SetInt("Theme0StageClear_1",1);
    }

    public void GameStart()
    {
        GetComponent<Animator>().SetTrigger("Open");
        StartCoroutine(GameStartDelay());
    }

    IEnumerator GameStartDelay ()
    {
        yield return new WaitForSeconds(0.8f);
        LoadingGUI.SetActive(true);
        yield return new WaitForSeconds(0.3f);

        // A missing "FirstGame" key reads as 0, so the first run goes to the tutorial and saves 1.
        // Later launches then go to MainLobby2.
        if (_firstGame == 0)
        {
            PlayerPrefs.SetInt("FirstGame", 1);
            SceneManager.LoadScene("Tutorial");
        }
        else
        {
            SceneManager.LoadScene("MainLobby2");
        }
        yield return null;
    }

	
	
	
}
