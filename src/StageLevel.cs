/*
 * Asset table of stage rows keyed by id. Each row holds a limit time, a golden-ninja time and a
 * colour number, then a type, a pattern range, a speed and a map number for each of six areas.
 * Hero loads this asset from Resources at GameData/StageLevel.
 */
using System.Collections.Generic;
using UnityEngine;

public class StageLevel : ScriptableObject {

	[System.Serializable]
	public class Attribute
	{
		public int id;
		public float limitTime;
		public float goldenNinjaTime;
		public int colorNo;
		public int Area1Type;
		public int Area1PatternNo_min;
		public int Area1PatternNo_max;
		public float Area1Speed;
		public int map1No;
		public int Area2Type;
		public int Area2PatternNo_min;
		public int Area2PatternNo_max;
		public float Area2Speed;
		public int map2No;
		public int Area3Type;
		public int Area3PatternNo_min;
		public int Area3PatternNo_max;
		public float Area3Speed;
		public int map3No;
		public int Area4Type;
		public int Area4PatternNo_min;
		public int Area4PatternNo_max;
		public float Area4Speed;
		public int map4No;
		public int Area5Type;
		public int Area5PatternNo_min;
		public int Area5PatternNo_max;
		public float Area5Speed;
		public int map5No;
		public int Area6Type;
		/// <summary>
		/// Area 6 has a single pattern number instead of the min/max pair that areas 1 to 5 use.
		/// </summary>
		public int Area6PatternNo;
		public float Area6Speed;
		public int map6No;
	}
	public List<Attribute> list = new List<Attribute>();

}
