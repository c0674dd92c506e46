/*
 * Shows the current round number from MivolorDataCheck each time this object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class NextBattleGUI : MonoBehaviour
{
    public Text RoundNameText;

    private void OnEnable()
    {
        RoundNameText.text = "ROUND " + MivolorDataCheck.Instance.CurrentGameRoundNo;
    }
}
