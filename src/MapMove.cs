/*
 * Bobs an object up and down along a sine curve, reading y from a shared 3600-entry table that
 * spans one full period in steps of π/1800. Each fixed step, unless GM reports the map stopped,
 * the index advances by Power_Y, which eases toward Position_Y_Power_min within 100 entries of the
 * table's zero crossings and climbs toward Position_Y_Power_max elsewhere.
 */
using System;
using UnityEngine;

/// <summary>
/// 맵 상하 움직임 코드
/// </summary>
public class MapMove : MonoBehaviour
{
    private static double[] _sineTable = new double[3600] ;

    // 위치 값 인덱스
    public int Position_Y_Index;
    public int Min;
    public int Max;

    // 움직임의 최대치 
    public int Position_Y_Power_max;
    public int Position_Y_Power_min;
    // 가속도
    public int Power_Y;

    private void Start()
    {
        // Random start phase from Min up to Max - 1, as the integer Random.Range excludes its
        // upper bound.
        Position_Y_Index = UnityEngine.Random.Range( Min, Max );
        // The first instance to start fills the table; the static flag stops later instances from
        // rebuilding it.
        if ( !_isSineTableLoaded ) {
            for ( double i = 0 ; i < _sineTable.Length; ++i ) {
                _sineTable[ ( int )i ] = Math.Sin( Math.PI * i / 1800 );
            }
            _isSineTableLoaded = true;
        }
    }

    private static bool _isSineTableLoaded = false;

    void FixedUpdate()
    {
        if(!GM.Instance.isMapStop)
        {
            if ((0 <= Position_Y_Index && Position_Y_Index <= 99) || (1700 <= Position_Y_Index && Position_Y_Index <= 1799) || (3500 <= Position_Y_Index && Position_Y_Index <= 3599)) 
            {
                if (Power_Y > Position_Y_Power_min)
                {
                    Power_Y--;
                }
                else
                {
                    Power_Y = Position_Y_Power_min;
                }
            }
            else
            {
                if(Power_Y < Position_Y_Power_max)
                {
                    Power_Y++;
                }
                else
                {
                    Power_Y = Position_Y_Power_max;
                }
            }

            Position_Y_Index += Power_Y;
            // Wraps past the end. For example, 3605 becomes 5. This assumes Power_Y is
            // non-negative and below 3600 so one subtraction lands in range.
            if ( Position_Y_Index >= _sineTable.Length ) {
                Position_Y_Index = Position_Y_Index - _sineTable.Length;
            } 
            // 맵 움직임 값
            transform.localPosition = new Vector3( transform.localPosition.x, (float)_sineTable[ Position_Y_Index ], transform.localPosition.z );
        }
    }
}
