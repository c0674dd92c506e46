/*
 * Lobby version of the Back and Menu handler. A press opens the exit dialog when neither it nor a
 * lobby popup is showing, and otherwise closes the exit dialog. If a lobby popup is flagged, the
 * press also closes the Ninja and Shop panels.
 */
using UnityEngine;
using System;
using System.Diagnostics;
public class BackBtnMainLobby : MonoBehaviour
{
    public GameObject ExitGUI;
    public GameObject NinjaGUI;
    public GameObject ShopGUI;

    private bool _isExitPopup;

    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown(KeyCode.Escape))
        {
                if (!_isExitPopup && !MainLobby2.Instance.IsPopUp)
                {
                    ExitPopUp();                    
                }
                else
                {
                    CloseExit();
                }

                // This check runs after the branch above, so a press while a lobby popup is open
                // calls both CloseExit and CloseAllPopup.
                if(MainLobby2.Instance.IsPopUp)
                {
                    CloseAllPopup();
                }
        }
    }

    public void CloseAllPopup()
    {
        Time.timeScale = 1f;

        MainLobby2.Instance.IsPopUp = false;

        MainLobby2.Instance.ThemeCheck();

        NinjaGUI.SetActive(false);
        ShopGUI.SetActive(false);
    }

    public void CloseExit()
    {
        if (MainLobby2.Instance.OpenMissionListGUI != 1)
        {
            MainLobby2.Instance.ThemeCheck();
        }
        else
        {
            MainLobby2.Instance.OffBlackHoleEffect();
        }

        Time.timeScale = 1f;
        _isExitPopup = false;
        ExitGUI.SetActive(false);
    }

    public void ExitPopUp()
    {
        MainLobby2.Instance.OffBlackHoleEffect();

        _isExitPopup = true;

        // A tiny nonzero scale rather than 0, so scaled time still advances very slowly while the
        // dialog is open.
        Time.timeScale = 0.000001f;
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
