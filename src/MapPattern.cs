/*
 * Dresses one island area from stage data when it wakes. Awake reads the saved stage number, takes
 * the area number from AreaNoCheck and loads the StageLevel and StairLevel assets from Resources
 * before anything queries them. Stage data then chooses the background sprite set and the area
 * type, stair data chooses each tile's sprite, type 3 areas get thinner tile colliders, and the
 * stage's color index tints every background and tile. Area numbers 1 to 6 select data; any other
 * leaves _mapNo at 0, so MapChange shows the first background of each array.
 */
using UnityEngine;

/// <summary>
/// Map 패턴보여주기
/// </summary>
public class MapPattern : MonoBehaviour 
{
    // 계단 정보
    StageLevel StageLevel;
    StairLevel StairLevel;
    /// <summary>
    /// One-based area number, used to pick the per-area fields of stage and stair data.
    /// </summary>
    public int _areaNo; // AreaNoCheck에서 받아옴
    float _stairSize;

    // 바닥
    public SpriteRenderer[] UpStair;
    public SpriteRenderer[] Stair;

    // 배경
    public SpriteRenderer Map0;
    public SpriteRenderer Map1;
    public SpriteRenderer Map2;
    public SpriteRenderer Map3;
    public SpriteRenderer Map4;
    public SpriteRenderer Map5;
    public Sprite[] Map0Sprite;
    public Sprite[] Map1Sprite;
    public Sprite[] Map2Sprite;
    public Sprite[] Map3Sprite;
    public Sprite[] Map4Sprite;
    public Sprite[] Map5Sprite;

    private int _colorNo;

    /// <summary>
    /// Indexed by the stage's colorNo, so that value must stay below the array length, which is 4
    /// unless changed in the Inspector.
    /// </summary>
    public Color[] MapColor = new Color[4];

    // 집타일
    public BoxCollider2D[] MapTileCollider;
    public SpriteRenderer Map0Tile;
    public SpriteRenderer Map1Tile;
    public SpriteRenderer Map2Tile;
    public SpriteRenderer Map3Tile;
    public SpriteRenderer Map4Tile;
    public SpriteRenderer Map5Tile;
    /// <summary>
    /// Each tile renderer has its own sprite array, indexed by the matching mapNStairK value from
    /// stair data.
    /// </summary>
    public Sprite[] MapTile0Sprtie;
    public Sprite[] MapTile1Sprtie;
    public Sprite[] MapTile2Sprtie;
    public Sprite[] MapTile3Sprtie;
    public Sprite[] MapTile4Sprtie;
    public Sprite[] MapTile5Sprtie;
    /// <summary>
    /// Area type from stage data; StairSizeCheck tests the same type value directly against 3.
    /// </summary>
    int _type;

    int _mapNo;
    public int StageNo;

    // 시작
    void Awake()
    {
        // PlayerPrefs.GetInt returns 0 when the key is absent, and 0 is then mapped to stage 1.
        StageNo = PlayerPrefs.GetInt( "StageNo" );
        _areaNo = GetComponent<AreaNoCheck>().Area_No;

        if ( StageNo == 0 )
        {
            StageNo = 1;
        }

        this.StageLevel = Resources.Load( "GameData/StageLevel" ) as StageLevel;
        this.StairLevel = Resources.Load( "GameData/StairLevel" ) as StairLevel;

        // StageLevelCheck also calls MapChange, so background sprites are set before tiles,
        // colliders and colors.
        StageLevelCheck( _areaNo );
        StairLevelCheck( _areaNo );
        StairSizeCheck();
        ColorChange();
        
    }

    void ColorChange()
    {
        // One colorNo per stage tints all twelve renderers alike, so tiles always match their
        // background.
        _colorNo = GetData( StageNo ).colorNo;
        Debug.Log( "_colorNo" + _colorNo );
        Map0.color = MapColor[ _colorNo ];
        Map1.color = MapColor[ _colorNo ];
        Map2.color = MapColor[ _colorNo ];
        Map3.color = MapColor[ _colorNo ];
        Map4.color = MapColor[ _colorNo ];
        Map5.color = MapColor[ _colorNo ];
        
        Map0Tile.color = MapColor[ _colorNo ];
        Map1Tile.color = MapColor[ _colorNo ];
        Map2Tile.color = MapColor[ _colorNo ];
        Map3Tile.color = MapColor[ _colorNo ];
        Map4Tile.color = MapColor[ _colorNo ];
        Map5Tile.color = MapColor[ _colorNo ];
    }

    /// <summary>
    /// 2 스테이지 데이터 정보 확인
    /// </summary>
    public StairLevel.Attribute GetData2( int id )
    {
        // List.Find returns the first entry whose id matches, or the type's default when none
        // does.
        StairLevel.Attribute _result = StairLevel.list.Find( ( p ) => p.id == id );
        return _result;
    }
    /// <summary>
    /// 스테이지 데이터 정보 확인
    /// </summary>
    public StageLevel.Attribute GetData( int id )
    {
        // Same lookup as GetData2, over stage data instead of stair data.
        StageLevel.Attribute _result = StageLevel.list.Find( ( p ) => p.id == id );
        return _result;
    }

    void StairSizeCheck()
    {
        
        // Only areas 1 to 5 are checked; area type 3 shrinks the tile colliders, while other types
        // and area 6 keep their scene sizes.
        switch ( _areaNo )
        {
            case 1:
                if ( GetData( StageNo ).Area1Type == 3 )
                {
                    MapCollierSizeCheck();
                }
            break;
            case 2:
                if ( GetData( StageNo ).Area2Type == 3 )
                {
                    MapCollierSizeCheck();
                }
            break;
            case 3:
                if ( GetData( StageNo ).Area3Type == 3 )
                {
                    MapCollierSizeCheck();
                }
            break;
            case 4:
                if ( GetData( StageNo ).Area4Type == 3 )
                {
                    MapCollierSizeCheck();
                }
            break;
            case 5:
                if ( GetData( StageNo ).Area5Type == 3 )
                {
                    MapCollierSizeCheck();
                }
            break;
        }
    }

    void MapCollierSizeCheck()
    {
        for ( int i = 0; i < MapTileCollider.Length; i++ )
        {
            // Every tile collider becomes 0.5 wide and 0.08 tall, the same for all tiles.
            MapTileCollider[ i ].size = new Vector2( 0.5f,0.08f );
        }
    }


    void StageLevelCheck(int _no)
    {
        // Area n reads mapnNo and AreanType; the map number is stored in _mapNo for MapChange.
        switch(_no)
        {
            case 1:
                _mapNo = GetData( StageNo ).map1No;
                _type = GetData( StageNo ).Area1Type;
            break;
            case 2:
                _mapNo = GetData( StageNo ).map2No;
                _type = GetData( StageNo ).Area2Type;
            break;
            case 3:
                _mapNo = GetData( StageNo ).map3No;
                _type = GetData( StageNo ).Area3Type;
            break;
            case 4:
                _mapNo = GetData( StageNo ).map4No;
                _type = GetData( StageNo ).Area4Type;
            break;
            case 5:
                _mapNo = GetData( StageNo ).map5No;
                _type = GetData( StageNo ).Area5Type;
            break;
            case 6:
                _mapNo = GetData( StageNo ).map6No;
                _type = GetData( StageNo ).Area6Type;
            break;
        }
        MapChange( _mapNo );
    }

    void StairLevelCheck( int _no )
    {
        // Area n reads the map(n-1)Stair0 to Stair5 values: area 3, for example, uses map2Stair0
        // for Map0Tile through map2Stair5 for Map5Tile. Areas outside 1 to 6 keep the tile sprites
        // from the scene.
        switch ( _no )
        {
            
            case 1:
                Map0Tile.sprite = MapTile0Sprtie[ GetData2( StageNo ).map0Stair0 ];
                Map1Tile.sprite = MapTile1Sprtie[ GetData2( StageNo ).map0Stair1 ];
                Map2Tile.sprite = MapTile2Sprtie[ GetData2( StageNo ).map0Stair2 ];
                Map3Tile.sprite = MapTile3Sprtie[ GetData2( StageNo ).map0Stair3 ];
                Map4Tile.sprite = MapTile4Sprtie[ GetData2( StageNo ).map0Stair4 ];
                Map5Tile.sprite = MapTile5Sprtie[ GetData2( StageNo ).map0Stair5 ];
            break;
            case 2:
                Map0Tile.sprite = MapTile0Sprtie[ GetData2( StageNo ).map1Stair0];
                Map1Tile.sprite = MapTile1Sprtie[ GetData2( StageNo ).map1Stair1 ];
                Map2Tile.sprite = MapTile2Sprtie[ GetData2( StageNo ).map1Stair2 ];
                Map3Tile.sprite = MapTile3Sprtie[ GetData2( StageNo ).map1Stair3 ];
                Map4Tile.sprite = MapTile4Sprtie[ GetData2( StageNo ).map1Stair4 ];
                Map5Tile.sprite = MapTile5Sprtie[ GetData2( StageNo ).map1Stair5 ];
            break;
            case 3:
                Map0Tile.sprite = MapTile0Sprtie[ GetData2( StageNo ).map2Stair0 ];
                Map1Tile.sprite = MapTile1Sprtie[ GetData2( StageNo ).map2Stair1 ];
                Map2Tile.sprite = MapTile2Sprtie[ GetData2( StageNo ).map2Stair2 ];
                Map3Tile.sprite = MapTile3Sprtie[ GetData2( StageNo ).map2Stair3 ];
                Map4Tile.sprite = MapTile4Sprtie[ GetData2( StageNo ).map2Stair4 ];
                Map5Tile.sprite = MapTile5Sprtie[ GetData2( StageNo ).map2Stair5 ];
            break;
            case 4:
                Map0Tile.sprite = MapTile0Sprtie[ GetData2( StageNo ).map3Stair0 ];
                Map1Tile.sprite = MapTile1Sprtie[ GetData2( StageNo ).map3Stair1 ];
                Map2Tile.sprite = MapTile2Sprtie[ GetData2( StageNo ).map3Stair2 ];
                Map3Tile.sprite = MapTile3Sprtie[ GetData2( StageNo ).map3Stair3 ];
                Map4Tile.sprite = MapTile4Sprtie[ GetData2( StageNo ).map3Stair4 ];
                Map5Tile.sprite = MapTile5Sprtie[ GetData2( StageNo ).map3Stair5 ];
            break;
            case 5:
                Map0Tile.sprite = MapTile0Sprtie[ GetData2( StageNo ).map4Stair0 ];
                Map1Tile.sprite = MapTile1Sprtie[ GetData2( StageNo ).map4Stair1 ];
                Map2Tile.sprite = MapTile2Sprtie[ GetData2( StageNo ).map4Stair2 ];
                Map3Tile.sprite = MapTile3Sprtie[ GetData2( StageNo ).map4Stair3 ];
                Map4Tile.sprite = MapTile4Sprtie[ GetData2( StageNo ).map4Stair4 ];
                Map5Tile.sprite = MapTile5Sprtie[ GetData2( StageNo ).map4Stair5 ];
            break;
            case 6:
                Map0Tile.sprite = MapTile0Sprtie[ GetData2( StageNo ).map5Stair0 ];
                Map1Tile.sprite = MapTile1Sprtie[ GetData2( StageNo ).map5Stair1 ];
                Map2Tile.sprite = MapTile2Sprtie[ GetData2( StageNo ).map5Stair2 ];
                Map3Tile.sprite = MapTile3Sprtie[ GetData2( StageNo ).map5Stair3 ];
                Map4Tile.sprite = MapTile4Sprtie[ GetData2( StageNo ).map5Stair4 ];
                Map5Tile.sprite = MapTile5Sprtie[ GetData2( StageNo ).map5Stair5 ];
            break;
        }
        // Every UpStair renderer takes the sprite that map0Stair0 picks from MapTile0Sprtie,
        // whatever the area number.
        for(int i = 0; i < UpStair.Length; i++)
        {
            UpStair[ i ].sprite = MapTile0Sprtie[ GetData2( StageNo ).map0Stair0 ];
        }
    }

    /// <summary>
    /// 섬 배경 불러오기
    /// </summary>
    void MapChange(int _no)
    {
        // Reads the _mapNo field set by StageLevelCheck; one index selects the same entry in all
        // six background arrays.
        Map0.sprite = Map0Sprite[ _mapNo ];
        Map1.sprite = Map1Sprite[ _mapNo ];
        Map2.sprite = Map2Sprite[ _mapNo ];
        Map3.sprite = Map3Sprite[ _mapNo ];
        Map4.sprite = Map4Sprite[ _mapNo ];
        Map5.sprite = Map5Sprite[ _mapNo ];
    }
}
