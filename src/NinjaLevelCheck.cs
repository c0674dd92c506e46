/*
 * Fills an experience slider from two values and shows a level-up object when they match.
 */
using UnityEngine;
using UnityEngine.UI;


public class NinjaLevelCheck : MonoBehaviour
{
    public Slider EXPSlider;
    public GameObject LevelUp;

    public void LevelUP(int _lastExp, int _nextExp)
    {
        EXPSlider.maxValue = _nextExp;
        EXPSlider.value = _lastExp;

        if (_lastExp == _nextExp)
        {
            LevelUp.SetActive(true);
            // Equal values, such as 50 and 50, empty the bar again.
            EXPSlider.value = 0;
        }
    }
}
