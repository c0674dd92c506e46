/*
 * Shows the current area on a minimap by turning its mark on and off every 0.3 s, with one blink
 * loop running at a time.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 미니맵 작동
/// </summary>
public class MiniMap : MonoBehaviour
{
    bool _isBlink;

    public GameObject[] MapIlSumCheck;
    public GameObject[] AreaMark;

    int _mapNo;
    int _ilSumNo;

	// 시작
	void Start () 
    {
        Blink( 1 );
	}

    public void Blink(int _no)
    {
        _mapNo = _no;
        // Stopping all coroutines ends the previous loop first, since each BlinkDelay starts its
        // own successor.
        StopAllCoroutines();
        StartCoroutine( BlinkDelay() );
    }

    IEnumerator BlinkDelay()
    {
            AreaMark[ _mapNo ].SetActive( true );
            yield return new WaitForSeconds(0.3f);
            AreaMark[ _mapNo ].SetActive( false ); // 미니맵 점멸 효과를 위해 0.3초 간격으로 생기고 사라짐
            yield return new WaitForSeconds(0.3f);  
            StartCoroutine( BlinkDelay() );
            yield return null;
    }

    public void MapIlSumChecking(int _no)
    {
        // Area numbers are one-based here, so area 1 turns on MapIlSumCheck[0].
        _ilSumNo = _no - 1;
        
        MapIlSumCheck[ _ilSumNo ].SetActive( true );

    }

    public void NextAreaMap(int _no)
    {
        if( _no < 6 )
        {
            // Lights the previous area's mark for good before Blink stops the loop that was
            // blinking it; area numbers of 6 or more change nothing.
            AreaMark[ _no - 1 ].SetActive( true );
            Blink( _no );
        }
    }
}
