/*
 * Asset table keyed by id, holding 36 stair values: six stairs for each of six maps, numbered 0 to
 * 5.
 */
using System.Collections.Generic;
using UnityEngine;

public class StairLevel : ScriptableObject {

    [System.Serializable]
    public class Attribute
    {
        public int id;
        /// <summary>
        /// Names follow mapMStairS, so stair 4 of map 2 is map2Stair4. They are separate fields,
        /// not an array, so an index expression cannot reach them.
        /// </summary>
        public int map0Stair0;
        public int map0Stair1;
        public int map0Stair2;
        public int map0Stair3;
        public int map0Stair4;
        public int map0Stair5;
        public int map1Stair0;
        public int map1Stair1;
        public int map1Stair2;
        public int map1Stair3;
        public int map1Stair4;
        public int map1Stair5;
        public int map2Stair0;
        public int map2Stair1;
        public int map2Stair2;
        public int map2Stair3;
        public int map2Stair4;
        public int map2Stair5;
        public int map3Stair0;
        public int map3Stair1;
        public int map3Stair2;
        public int map3Stair3;
        public int map3Stair4;
        public int map3Stair5;
        public int map4Stair0;
        public int map4Stair1;
        public int map4Stair2;
        public int map4Stair3;
        public int map4Stair4;
        public int map4Stair5;
        /// <summary>
        /// Map 5 is the last group of six stair fields.
        /// </summary>
        public int map5Stair0;
        public int map5Stair1;
        public int map5Stair2;
        public int map5Stair3;
        public int map5Stair4;
        public int map5Stair5;
    }
    public List<Attribute> list = new List<Attribute>();
}
