/*
 * Asset table of mission rows keyed by id. Each row holds a mission type and value, a round time,
 * three star thresholds and further integer columns.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionData : ScriptableObject {

    [System.Serializable]
    public class Attribute
    {
      public int id;
      public string MissionType;
      public int MissionValue;
      public float RoundTime;
      public float Star1;
      public float Star2;
      public float Star3;
      /// <summary>
      /// speed_min and speed_max form a speed range for the mission.
      /// </summary>
      public float speed_min;
      public float speed_max;
      public int i0;
      public int i1;
      public int i2;
      public int d0;
      public int d1;
      public int d2;
      public int d3;
      public int d4;
      public int d5;
      public int d6;
      public int d7;
      public int d8;
      public int d9;
    }
    public List<Attribute> list = new List<Attribute>();
}
