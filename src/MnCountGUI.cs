using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MnCountGUI : MonoBehaviour
{
    public Text MNCountText;    // 엠엔수 고오드 텍스트

    void Start()
    {
        StartCoroutine(StartDelay());
    }

    /// <summary>
    /// The 0.1 s wait lets other objects finish their Awake and Start before
    /// MivolorDataCheck.Instance is read.
    /// </summary>
    IEnumerator StartDelay()
    {
        yield return new WaitForSeconds(0.1f);
        MnCounting();
        yield return null;
    }

    public void MnCounting()       // 엠엔텍스트 수정함수
    {
        MNCountText.text = "X" + MivolorDataCheck.Instance.MNCount;   // 해당개수 초기화
        // Saving runs every time the count is shown, not only when it changes.
        MivolorDataCheck.Instance.SaveData();                         // 데이터매니저로 이동
    }
}
