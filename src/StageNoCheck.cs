/*
 * Sets this object's Text from PlayerPrefs, so theme key 0 and stage 7 give "Stage1 - 7", while
 * stages 21, 42 and other multiples of 21 show "CHALLENGE!".
 */
using UnityEngine;
using UnityEngine.UI;

public class StageNoCheck : MonoBehaviour
{
    int _stageNo;
    int _themeNo;
    // Use this for initialization
    void Awake()
    {
        _stageNo = PlayerPrefs.GetInt("StageNo");
        _themeNo = PlayerPrefs.GetInt("CurrentThemeNo") + 1;

        GetComponent<Text>().text = "Stage" + _themeNo + " - " + _stageNo;

        if (_stageNo > 20 && _stageNo % 21 == 0)
        {
            GetComponent<Text>().text = "CHALLENGE!";
        }
    }
}
