/*
 * Each time the object is enabled, flickers the fade image through the three CautionColor entries.
 * The flicker starts after 0.1 s and takes about 0.29 s in all, ending on the first color.
 */
using UnityEngine;
using UnityEngine.UI;

public class CautionGUI : MonoBehaviour
{
    public Image CautionFade;
    /// <summary>
    /// Must hold at least three colors, because indices 0 to 2 are read.
    /// </summary>
    public Color[] CautionColor;

    private void OnEnable()
    {
        // Starts again on every enable. Deactivating the object stops the running coroutine.
        StartCoroutine(CautionDelay());
    }

    private System.Collections.IEnumerator CautionDelay()
    {
        yield return new WaitForSeconds(0.1f);
        CautionFade.color = CautionColor[0];
        // Waits of 0.01–0.02 s are shorter than a typical frame, so in practice each color step
        // usually lasts about one frame.
        yield return new WaitForSeconds(0.01f);
        CautionFade.color = CautionColor[1];
        yield return new WaitForSeconds(0.01f);
        CautionFade.color = CautionColor[2];
        yield return new WaitForSeconds(0.01f);
        CautionFade.color = CautionColor[0];
        yield return new WaitForSeconds(0.02f);
        CautionFade.color = CautionColor[1];
        yield return new WaitForSeconds(0.02f);
        CautionFade.color = CautionColor[2];
        yield return new WaitForSeconds(0.01f);
        CautionFade.color = CautionColor[0];
        yield return new WaitForSeconds(0.01f);
        CautionFade.color = CautionColor[1];
        yield return new WaitForSeconds(0.02f);
        CautionFade.color = CautionColor[1];
        yield return new WaitForSeconds(0.02f);
        CautionFade.color = CautionColor[2];
        yield return new WaitForSeconds(0.01f);
        CautionFade.color = CautionColor[0];
        yield return new WaitForSeconds(0.01f);
        CautionFade.color = CautionColor[1];
        yield return new WaitForSeconds(0.02f);
        CautionFade.color = CautionColor[2];
        yield return new WaitForSeconds(0.02f);
        CautionFade.color = CautionColor[0];
        yield return null;
    }
}
