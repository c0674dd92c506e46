/*
 * Asset table of text rows keyed by id, holding English, Korean and Japanese strings and an info
 * string.
 */
using System.Collections.Generic;
using UnityEngine;

public class InFoText : ScriptableObject {

	[System.Serializable]
	public class Attribute
	{
		public int id;
		public string English;
		public string Korean;
		public string Japanese;
		public string info;
	}
    public List<Attribute> list = new List<Attribute>();

}
