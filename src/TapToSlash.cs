/*
 * Shows a slash prompt. Enabling writes the first InfoText entry into InfoTextfont, and Off hides
 * the Finger object. TextingDelay blinks prompt strings on this object's own Text and then
 * restarts itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TapToSlash : MonoBehaviour {

    public GameObject Finger;
    public Text InfoTextfont;
    public string[] InfoText;

    void OnEnable() 
    {
        Texting();
    }

    public void Texting()
    {
        // InfoText needs at least one entry, and only index 0 is shown.
        InfoTextfont.GetComponent<Text>().text = InfoText[0];
    }

    public void Off()
    {
        Finger.SetActive(false);
    }
    IEnumerator TextingDelay()
    {
        // Writes to the Text on this object, not to InfoTextfont.
        this.GetComponent<Text>().text = "TAP TO SLASH !";
        yield return new WaitForSeconds(0.5f);
        this.GetComponent<Text>().text = string.Empty;
        yield return new WaitForSeconds(0.5f);
        this.GetComponent<Text>().text = "PUSH TO SLASH !";
        yield return new WaitForSeconds(0.5f);
        this.GetComponent<Text>().text = string.Empty;
        yield return new WaitForSeconds(0.5f);
        this.GetComponent<Text>().text = "PUSH TO SLASH !";
        yield return new WaitForSeconds(0.5f);
        this.GetComponent<Text>().text = string.Empty;

        // Each cycle is 3 s of blinking plus 5 s idle, 8 s in all, before a new coroutine repeats
        // it.
        yield return new WaitForSeconds(5);
        StartCoroutine(TextingDelay());
    }
}
