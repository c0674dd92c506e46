/*
 * Runs the slow-motion item. Each use spends one charge from a PlayerPrefs count that starts at
 * 10, sets GM2's IsSlow and holds timeScale at 0.3 while a one-point gauge drains. When the gauge
 * is empty, SlowReset restores normal speed, refills the gauge and re-enables the button if
 * charges remain.
 */
using UnityEngine;
using UnityEngine.UI;

public class Slow : MonoBehaviour {

    public GameObject SlowGUI;

    public Slider SlowSlider;

    public Button SlowButton;

    public Image SlowImage;

    public Text SlowItemCountText;
    public int SlowCount;

    public float MaxSlowPoint;
    public float SlowPoint;

    private bool isSlowstart;

	// Use this for initialization
	void Start () {

        SlowCount = PlayerPrefs.GetInt("SlowCount", 10);
        SlowItemCountText.text = "X" + SlowCount;

        if (SlowCount == 0) 
        {
            SlowButton.interactable = false;
        }
       
        SlowReset();
        
	}

    public void SlowStart() 
    {
        if (SlowCount > 0)
        {
            SlowCount--;
            SlowItemCountText.text = "X" + SlowCount;
            PlayerPrefs.SetInt("SlowCount", SlowCount);

            SlowGUI.SetActive(true);

            GM2.Instance.IsSlow = true;

            isSlowstart = true;
        }
        else { 
        
        
        
        }
    
    
    }

    public void SlowReset()
    {
        GM2.Instance.IsSlow = false;

        SlowGUI.SetActive(false);

        Time.timeScale = 1;

        MaxSlowPoint = 1;
        SlowPoint = MaxSlowPoint;

        SlowSlider.maxValue = MaxSlowPoint;
        SlowSlider.value = MaxSlowPoint;

        SlowButton.interactable = SlowCount > 0;
    }
	
	// Update is called once per frame
	void Update () {
        if (isSlowstart && Time.timeScale != 0)
        {
            // deltaTime is scaled, so at 0.3 the one-point gauge lasts about 3.3 real seconds. The
            // timeScale check freezes the gauge while the game is paused at 0.
            SlowPoint -= Time.deltaTime;
            Time.timeScale = 0.3f;
            SlowSlider.value = SlowPoint;
            SlowButton.interactable = false;
        }

        // This also runs when no slow is active, so while IsMapStop holds, timeScale is forced to
        // 1 every frame.
        if (SlowPoint <= 0 || GM2.Instance.IsMapStop)
        {
            SlowPoint = 0;
            SlowSlider.value = 0;
            isSlowstart = false;
            SlowReset();

        }
	}
}
