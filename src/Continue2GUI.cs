using UnityEngine;

/// <summary>
/// GM2's continue panel. UnityAdsCheck calls ContinueResult once the rewarded ad has been watched
/// to its end; Hero2.Continue adds time and moves on to the next area, whose NextAreaDelay gives
/// play back.
/// </summary>
public class Continue2GUI : MonoBehaviour
{
    public void ContinueResult()
    {
        // The music was paused when the hero went down.
        GM2.Instance.InGameBGM.Play();
        Hero2.Instance.Continue();
    }
}
