/*
 * Asset table of per-id settings: a golden-ninja time, area pattern numbers and speeds, some given
 * as single values.
 */
using System.Collections.Generic;
using UnityEngine;

public class InfinityLevel : ScriptableObject {

    [System.Serializable]
    public class Attribute
    {
        public int id;
        public float goldenNinjaTime;
        public int T0AreaPatternNo_0;
        public float T0Speed;
        public int T0AreaPatternNo_1;
        public float T1Speed;
        public int T0AreaPatternNo_2;
        public float T2Speed;
        /// <summary>
        /// These min/max pairs give ranges, while the fields above hold single pattern numbers and
        /// speeds.
        /// </summary>
        public float T1Speed_Min;
        public float T1Speed_Max;
        public int T1AreaPatternNo_min;
        public int T1AreaPatternNo_max;
        public float T2Speed_Min;
        public float T2Speed_Max;
    }

    public List<Attribute> list = new List<Attribute>();
}
