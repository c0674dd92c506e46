/*
 * Mission-list popup for one area. On enable it shows the area's title and star count and hides
 * the option button. BackBtn clears the saved and lobby popup state and deactivates the popup.
 * OnDisable then restores the title and button and has the lobby recheck themes.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionListGUI : MonoBehaviour {

    public GameObject OptionButton;
    public Text MainTitleText;
    public Text StarCountText;

    void OnEnable()
    {
        // CurrentThemeNo is zero-based, so theme 0 shows "AREA 1". The same index selects the
        // ThemeStarCount entry.
        MainTitleText.text = "AREA " + (MivolorDataCheck.Instance.CurrentThemeNo + 1);
        StarCountText.text = "" + MivolorDataCheck.Instance.ThemeStarCount[MivolorDataCheck.Instance.CurrentThemeNo];
        OptionButton.SetActive(false);
    }
    public void BackBtn()
    {
        // Clears both the saved flag and MainLobby2's copy so they agree. Deactivating then
        // triggers OnDisable below.
        PlayerPrefs.SetInt("OpenMissionListGUI", 0);
        MainLobby2.Instance.IsPopUp = false;
        MainLobby2.Instance.OpenMissionListGUI = 0;
        this.gameObject.SetActive(false);
    }

    void OnDisable()
    {
        MainTitleText.text = "CHOOSE YOUR DESTINY";
        OptionButton.SetActive(true);
        // Called after the title and option button are restored.
        MainLobby2.Instance.ThemeCheck();
    }
}
