using UnityEngine;

public class NinjaDataCheck : MonoBehaviour
{

    private static NinjaDataCheck _instance;                                // Instance생성
    NinjaData NinjaData;                                                    // 인스펙터체 제이슨값 스크립트 변수화

    /// <summary>
    /// Sized 100, so ninja numbers must stay within 0-99. A slot holds 1 when the "HasNinjaNo"+i
    /// key was saved as 1.
    /// </summary>
    public int[] HasNinjaNo = new int[100];                                 // 닌자 보유 여부체크
    public int[] UnlockedNinja = new int[100];                              // 닌자 해금 여부체크
    /// <summary>
    /// Returns whatever the last Awake stored, and null before any instance has woken.
    /// </summary>
    public static NinjaDataCheck Instance                                   // 전역변수화
    {
        get
        {
            if (!_instance)
            {
            }
            return _instance;
        }
    }

    void Awake()
    {
        // The most recently woken instance becomes the global one.
        _instance = this;                                                   // 자신을 참조
        NinjaData = Resources.Load("GameData/NinjaData") as NinjaData;      // 인스펙터체 값넣기

        for (int i = 0; i < HasNinjaNo.Length; i++)                         // 모든닌자 보유 여부 체크를 위해 루프
        {
            HasNinjaNo[i] = PlayerPrefs.GetInt("HasNinjaNo" + i);           // 보유여부 체크
            UnlockedNinja[i] = PlayerPrefs.GetInt("UnlockedNinja" + i);     // 해금 여부체크
        }
        // Ninja 0 counts as owned in memory even when its key was never saved.
        HasNinjaNo[0] = 1;                                                  // 첫번째 닌자  보유체크선언
    }


    public NinjaData.Attribute GetData(int id)                              // 인스펙터체 값을 불러들이기위한 메서드
    {
        NinjaData.Attribute get = NinjaData.list.Find(p => p.id == id);     // 전역변수에 담고
        return get;                                                         // 담은값 리턴
    }
}
