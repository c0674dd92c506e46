/*
 * Holds two on/off settings, the CRT camera filter and sound. Each is stored in PlayerPrefs as 0
 * for on and 1 for off. Start applies both through the same methods the buttons call, so a missing
 * key, which reads as 0, means on. Each method also writes its value back, keeping the field, the
 * check mark and the saved value in step.
 */
using UnityEngine;

public class SettingGUI : MonoBehaviour {

    public GameObject MainCamera;

    public GameObject CrtOnButton;
    public GameObject CrtOffButton;

    public GameObject SoundOnButton;
    public GameObject SoundOffButton;

    public GameObject CrtOnCheck;
    public GameObject SoundCheck;

    public int CrtOnCheckOn;
    public int SoundCheckOn;

    // Use this for initialization
    void Start()
    {
        CrtOnCheckOn = PlayerPrefs.GetInt("CrtOnCheckOn");

        if (CrtOnCheckOn == 0)
        {
            CrtOn();
        }
        else
        {
            CrtOff();
        }


        SoundCheckOn = PlayerPrefs.GetInt("SoundCheckOn");

        if (SoundCheckOn == 0)
        {
            SoundOn();
        }
        else
        {
            SoundOff();
        }

    }

    public void CrtOn()
    {
        MainCamera.GetComponent<CameraFilterPack_TV_ARCADE>().enabled = true;

        CrtOnCheckOn = 0;
        // The check mark is moved onto the chosen button's position to show the current state.
        CrtOnCheck.transform.position = CrtOnButton.transform.position;
        PlayerPrefs.SetInt("CrtOnCheckOn", 0);



    }

    public void CrtOff()
    {
        MainCamera.GetComponent<CameraFilterPack_TV_ARCADE>().enabled = false;
       
        CrtOnCheckOn = 1;
        CrtOnCheck.transform.position = CrtOffButton.transform.position;
        PlayerPrefs.SetInt("CrtOnCheckOn", 1);

    }

    public void SoundOn()
    {
        // Sound is muted by disabling the camera's AudioListener, not by changing volumes.
        MainCamera.GetComponent<AudioListener>().enabled = true;

        SoundCheckOn = 0;
        SoundCheck.transform.position = SoundOnButton.transform.position;
        PlayerPrefs.SetInt("SoundCheckOn", 0);

    }
    public void SoundOff()
    {
        MainCamera.GetComponent<AudioListener>().enabled = false;
        SoundCheckOn = 1;
        SoundCheck.transform.position = SoundOffButton.transform.position;
        PlayerPrefs.SetInt("SoundCheckOn", 1);
    }

}
