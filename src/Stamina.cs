/*
 * Mirrors the Hero's stamina on a slider and ends the game when stamina runs out. OnEnable copies
 * the maximum and current values into the slider, and Update then copies the current value every
 * frame. While stamina is zero or below, it is clamped to 0 and GM.Instance.GameOver is called
 * again on each frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using RenbeVik.Samples;

public class Stamina : MonoBehaviour
{
    public Slider StaminaSlider;
    public Animator StaminaAni;
    public Text StaminaBonusText;

    int _warringValue;
    float _minusTime;
    
    void OnEnable()
    {
        MaxCheck();
        
    }

    void MaxCheck ()
    {
        StaminaSlider.maxValue = Hero.Instance.MaxStaminaValue;
        StaminaSlider.value = Hero.Instance.CurrentStaminaValue;
        _warringValue = (int)(Hero.Instance.MaxStaminaValue * 0.25f);
    }

    public void StaminaBouns(int _value)
    {
        // Negative values subtract stamina. The label shows "+5" for 5; otherwise plain
        // concatenation gives "-3" or "0".
        Hero.Instance.CurrentStaminaValue += _value;



        if (_value > 0)
        {
            StaminaBonusText.text = "+" + _value;
        }
        else
        {
            StaminaBonusText.text = string.Empty + _value;     
        }

        StaminaAni.SetTrigger("Bonus");
     
       
    }

    IEnumerator StaminaTextingDelay ()
    {
        int _clearCount = 0;

        while (_clearCount < 5)
        {
            yield return new WaitForSeconds(0.4f);
            StaminaBonusText.text = string.Empty;
            _clearCount++;
        }

        yield return null;
       
    }

    void Update ()
    {
        if (Hero.Instance.CurrentStaminaValue <= 0)
        {
            Hero.Instance.CurrentStaminaValue = 0;
            GM.Instance.GameOver();
        }

        StaminaSlider.value = Hero.Instance.CurrentStaminaValue;
    }
	
    public void Recovery()
    {
        // Adds half the maximum, truncated, so a maximum of 15 adds 7. The slider displays at most
        // its maxValue.
        Hero.Instance.CurrentStaminaValue += (int)(Hero.Instance.MaxStaminaValue * 0.5f);
        _warringValue = (int)(Hero.Instance.MaxStaminaValue * 0.25f);
        StaminaAni.SetTrigger("Idle");
       
    }

}
