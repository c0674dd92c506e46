/*
 * Keeps a row of map segments, addressed by area number modulo 5 and laid out 6.6 units apart
 * along x, and drives each one through its JocJaPattern2 component. Start waits 0.25 s, then
 * places every segment, parents the hero to its anchor, picks one shared color and loads the
 * stage's pattern lists into Listi and Listd. As the hero advances, MapPostion moves the segment
 * two areas ahead to the front of the row. MapChoose draws a speed and a pattern into _mapSpeed
 * and _patternNo, which AniStart later passes on, so MapChoose must run first for a segment.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 기본 맵 스위치
/// </summary>
public class MapController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so Instance returns null until a MapController has awoken, and the last one to
    /// wake replaces any earlier one.
    /// </summary>
    private static MapController _instance;

    // 맵
    public GameObject[] JocjaMap;
    public GameObject HeroObject;
    public GameObject[] HeroJocjaPos;
    public Sprite[] MapSprite0;
    public Sprite[] MapSprite1;
    public Sprite[] MapSprite2;
    public Sprite[] MapSprite3;
    public Sprite[] MapSprite4;
    public Sprite[] MapSprite5;
    public Color[] MapColor;
    /// <summary>
    /// Pattern numbers for rounds 1 to 3, filled by PatternData from the stage's i0 to i2 values.
    /// </summary>
    public int[] Listi = new int[3];
    /// <summary>
    /// Pattern numbers for rounds after the third, filled by PatternData from d0 to d9.
    /// </summary>
    public int[] Listd = new int[10];

    private int _patternNo;
    /// <summary>
    /// Last pattern drawn; PatternChoose redraws until the new pattern differs from it.
    /// </summary>
    private int _prePatternNo;
    /// <summary>
    /// Shared with ReflashMap, which places its segment at whatever x MapPostion computed just
    /// before the call.
    /// </summary>
    private float _xPos;
    private int _areaNo;
    private int _currentMapNo;
    private int _heroPosNo;
    private float _mapSpeed;
        
    public static MapController Instance
    {
        get
        {
            if( _instance == null )
            {
    
            }
            return _instance;
        }
    }

    private void Awake()
    {
        _instance = this;
    }

	// 시작
	void Start () 
    {
        _xPos = -3.06f;
        StartCoroutine( StartDelay() );
	}

    IEnumerator StartDelay()
    {
        yield return new WaitForSeconds( 0.25f ); // 맵이 다 로드 할 때 까지...
        MapPostion( 0 );
        HeroPosSelect();
        MapColorChange();
        // Must finish before the first MapChoose, since PatternChoose draws from Listi and Listd.
        PatternData();
        yield return null;
    }

    public void FrameOn()
    {
        for ( int i = 0; i < JocjaMap.Length; i++ )
        {
            JocjaMap[ i ].GetComponent<JocJaPattern2>().FrameOn();
        }
    }
    public void FrameOff()
    {
        for ( int i = 0; i < JocjaMap.Length; i++ )
        {
            JocjaMap[ i ].GetComponent<JocJaPattern2>().FrameOff();
        }
    }

    /// <summary>
    /// Map 포지션 값 주기
    /// </summary>
    public void MapPostion( int _value )
    {
        // Value 0 lays out every segment from scratch: segment i goes to x = -3.06 + 6.6·i, so 0
        // gives -3.06, 1 gives 3.54 and 2 gives 10.14, and it takes area number i.
        if(_value == 0)
        {
            for ( int i = 0; i < JocjaMap.Length; i++ )
            {
                _xPos = -3.06f + ( i * 6.6f );
                JocjaMap[ i ].transform.localPosition = new Vector3( _xPos, 0.0f, 0.0f );
                JocjaMap[ i ].GetComponent<JocJaPattern2>().AreaNo = i;
                JocjaMap[ i ].SetActive( true );
            }
        }
        
        // Values of 3 or more recycle one segment, while 1 and 2 change nothing. The segment
        // chosen is (AreaNo + 2) mod 5 and it becomes area AreaNo + 2. Example: AreaNo 6 gives
        // _currentMapNo 1, so segment 3 moves to x = -3.06 + 8·6.6 = 49.74.
        if(_value >= 3)
        {
            _currentMapNo = Hero2.Instance.AreaNo % 5;
            _xPos = -3.06f + ( ( Hero2.Instance.AreaNo + 2 ) * 6.6f );
            if(_currentMapNo == 3)
            {
                ReflashMap( 0 );
            }
            if(_currentMapNo == 4)
            {
                ReflashMap( 1 );
            }
            if(_currentMapNo == 0)
            {
                ReflashMap( 2 );
            }
            if(_currentMapNo == 1)
            {
                ReflashMap( 3 );
            }
            if(_currentMapNo == 2)
            {
                ReflashMap( 4 );
            }
        }
    }

    /// <summary>
    /// 맵 다시 로드
    /// </summary>
    void ReflashMap( int _no )
    {
        // Relies on _xPos already set by MapPostion; the new area number is stored before
        // MapChange and MapDefault run on the segment.
        JocjaMap[ _no ].transform.localPosition = new Vector3( _xPos, 0.0f, 0.0f );
        JocjaMap[ _no ].GetComponent<JocJaPattern2>().AreaNo = Hero2.Instance.AreaNo + 2;
        JocjaMap[ _no ].GetComponent<JocJaPattern2>().MapChange();
        JocjaMap[ _no ].GetComponent<JocJaPattern2>().MapDefault();
    }

    /// <summary>
    /// 에니메이션 시작
    /// </summary>
    public void AniStart( int _no )
    {
        // Area numbers wrap onto segments modulo 5; the pattern and speed are those left by the
        // latest MapChoose.
        int _index = _no % 5;
        JocjaMap[ _index ].GetComponent<JocJaPattern2>().AnimationStart( _patternNo, _mapSpeed );
    }

    /// <summary>
    /// Animation 끄기
    /// </summary>
    public void AniDefaut( int _no )
    {
        int _index = _no % 5;
        JocjaMap[ _index ].GetComponent<JocJaPattern2>().MapDefault();
        JocjaMap[ _index ].GetComponent<JocJaPattern2>().JocjaPattrenAni.enabled = true;
        // Deactivating and then reactivating the object makes Unity run OnDisable and OnEnable on
        // its components.
        JocjaMap[ _index ].SetActive( false );
        JocjaMap[ _index ].SetActive( true );
    }

    /// <summary>
    /// Jocja 패턴 선택
    /// </summary>
    public void MapChoose( int _no )
    {
        int _index = _no % 5;
        // Speed is set before the pattern is drawn, and both reach the segment together in one
        // call.
        MapSpeedCheck( MivolorDataCheck.Instance.CurrentGameRoundNo );
        PatternChoose( MivolorDataCheck.Instance.CurrentGameRoundNo );
        JocjaMap[ _index ].GetComponent<JocJaPattern2>().MapPatternChoose2( _patternNo, _mapSpeed );
    }

    public void MapPosDefault()
    {
        JocjaMap[ 0 ].GetComponent<JocJaPattern2>().MapDefault();
        JocjaMap[ 1 ].GetComponent<JocJaPattern2>().MapDefault();
        JocjaMap[ 2 ].GetComponent<JocJaPattern2>().MapDefault();
        JocjaMap[ 3 ].GetComponent<JocJaPattern2>().MapDefault();
        JocjaMap[ 4 ].GetComponent<JocJaPattern2>().MapDefault();
    }

    /// <summary>
    /// Animation 끄기
    /// </summary>
    public void MapDefault( int _no )
    {
        int _index = _no % 5;
        JocjaMap[ _index ].GetComponent<JocJaPattern2>().JocjaPattrenAni.enabled = true;
        JocjaMap[ _index ].GetComponent<JocJaPattern2>().JocjaPattrenAni.SetTrigger( "Default" );
    }

    /// <summary>
    /// 히어로 위치 정하기
    /// </summary>
    public void HeroPosSelect()
    {
        _heroPosNo = Hero2.Instance.AreaNo % 5;
        // The hero becomes a child of the anchor for its current segment, and zeroing
        // localPosition snaps it onto that anchor.
        HeroObject.transform.SetParent( HeroJocjaPos[_heroPosNo].transform );
        HeroObject.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// 맵 컬러 바꾸기
    /// </summary>
    public void MapColorChange()
    {
        // One index is drawn for all five segments so they share a color; the integer Random.Range
        // excludes its upper bound, giving 0 to MapColor.Length - 1.
        int _no = Random.Range( 0, MapColor.Length );
        JocjaMap[ 0 ].GetComponent<JocJaPattern2>().MapColorChange( _no );
        JocjaMap[ 1 ].GetComponent<JocJaPattern2>().MapColorChange( _no );
        JocjaMap[ 2 ].GetComponent<JocJaPattern2>().MapColorChange( _no );
        JocjaMap[ 3 ].GetComponent<JocJaPattern2>().MapColorChange( _no );
        JocjaMap[ 4 ].GetComponent<JocJaPattern2>().MapColorChange( _no );
    }

    void PatternChoose(int _no)
    {
        // Rounds 1 to 3 draw only from the three Listi entries; later rounds draw from all of
        // Listd. Each loop redraws until the pattern differs from the previous one, so no pattern
        // comes twice in a row, and since _prePatternNo starts at 0 the first draw also skips
        // pattern 0.
        if( _no <= 3 )
        {
            do
            {
                int _i = Random.Range( 0, 3 );
                _patternNo = Listi[_i];
            }
            while(_prePatternNo == _patternNo);
        }
        else if( _no > 3 )
        {
            do
            {
                int _i = Random.Range( 0, Listd.Length );
                _patternNo = Listd[_i];
            }
            while(_prePatternNo == _patternNo);
        }
        _prePatternNo = _patternNo;
        Debug.Log( "패턴 번호 :" + _patternNo );
        GM2.Instance.PatternNo = _patternNo;
    }

    void PatternData()
    {
        Debug.Log( "패턴에 들어 갈 스테이지 번호는 뭐냐면 " + MivolorDataCheck.Instance.TotalStageNo);
        Listi[ 0 ] = MissionDataCheck.Instance.GetData( MivolorDataCheck.Instance.TotalStageNo ).i0;
        Listi[ 1 ] = MissionDataCheck.Instance.GetData( MivolorDataCheck.Instance.TotalStageNo ).i1;
        Listi[ 2 ] = MissionDataCheck.Instance.GetData( MivolorDataCheck.Instance.TotalStageNo ).i2;

        Listd[ 0 ] = MissionDataCheck.Instance.GetData( MivolorDataCheck.Instance.TotalStageNo ).d0;
        Listd[ 1 ] = MissionDataCheck.Instance.GetData( MivolorDataCheck.Instance.TotalStageNo ).d1;
        Listd[ 2 ] = MissionDataCheck.Instance.GetData( MivolorDataCheck.Instance.TotalStageNo ).d2;
        Listd[ 3 ] = MissionDataCheck.Instance.GetData( MivolorDataCheck.Instance.TotalStageNo ).d3;
        Listd[ 4 ] = MissionDataCheck.Instance.GetData( MivolorDataCheck.Instance.TotalStageNo ).d4;
        Listd[ 5 ] = MissionDataCheck.Instance.GetData( MivolorDataCheck.Instance.TotalStageNo ).d5;
        Listd[ 6 ] = MissionDataCheck.Instance.GetData( MivolorDataCheck.Instance.TotalStageNo ).d6;
        Listd[ 7 ] = MissionDataCheck.Instance.GetData( MivolorDataCheck.Instance.TotalStageNo ).d7;
        Listd[ 8 ] = MissionDataCheck.Instance.GetData( MivolorDataCheck.Instance.TotalStageNo ).d8;
        Listd[ 9 ] = MissionDataCheck.Instance.GetData( MivolorDataCheck.Instance.TotalStageNo ).d9;
    }

    public void MapSpeedCheck( int _no )
    {
        // Speed is the stage minimum plus 0.05, capped at the stage maximum: minimum 1.0 and
        // maximum 1.02 give 1.05, which is clamped to 1.02.
        _mapSpeed = MissionDataCheck.Instance.GetData( MivolorDataCheck.Instance.TotalStageNo ).speed_min  + 0.05f;
        if(_mapSpeed >= MissionDataCheck.Instance.GetData( MivolorDataCheck.Instance.TotalStageNo ).speed_max)
        {
            _mapSpeed = MissionDataCheck.Instance.GetData( MivolorDataCheck.Instance.TotalStageNo ).speed_max;
        }
    }
}
