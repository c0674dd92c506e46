/*
 * Handles the hardware Back and Menu keys and the exit dialog. Each press toggles the popup, which
 * freezes the game with Time.timeScale 0 and, in scene 2, also sets the shared TimePause flag.
 * Confirming the dialog quits the application.
 */
using UnityEngine;
using System;
using System.Diagnostics;

public class BackBtn : MonoBehaviour {
    public GameObject ExitGUI;

    private bool _isExitPopup;

    void Update()
    {                          
        if (Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown(KeyCode.Escape))
        {            
            
            // In scene 2 the key is ignored while GM2 reports NoPopUP, so the exit dialog cannot
            // open over that state.
            if (MivolorDataCheck.Instance.SceneNo == 2)
            {
                
                if(!GM2.Instance.NoPopUP)
                {
                    ExitCheck();
                }
               
            }
            else
            {              
                ExitCheck();
            }           
        }
    }

    public void ExitCheck()
    {
        if (!_isExitPopup)
        {
            
            if (MivolorDataCheck.Instance.SceneNo == 2)
            {
                MivolorDataCheck.Instance.TimePause = true;
            }
            ExitPopUp();
        }
        else
        {
            CloseExit();
        }
    }

    public void CloseExit()
    {
        
        if(MivolorDataCheck.Instance.SceneNo == 2)
        {
            MivolorDataCheck.Instance.TimePause = false;
        }

        Time.timeScale = 1f;
        _isExitPopup = false;
        ExitGUI.SetActive(false);
    }

    public void ExitPopUp()
    {
        _isExitPopup = true;

        // A timeScale of 0 halts scaled time, so WaitForSeconds coroutines and physics stop until
        // CloseExit sets the scale back to 1.
        Time.timeScale = 0f;
        ExitGUI.SetActive(true);
    }

    public void Exit_Yes()
    {
        Time.timeScale = 1f;
        GC.Collect();
        Resources.UnloadUnusedAssets();
        Application.Quit();
        Process.GetCurrentProcess().Kill();
    }
}
