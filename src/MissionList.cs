/*
 * Asset table of missions keyed by id, each with a goal value and a gold amount.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionList : ScriptableObject {

    [System.Serializable]
    public class Attribute
    {
        public int id;
        public int goalValue;
        public int getGold;
    }
    public List<Attribute> list = new List<Attribute>();
}
