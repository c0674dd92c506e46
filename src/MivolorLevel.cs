/*
 * Asset table of levels keyed by id, each with the experience needed, a grade name and a message.
 */
using System.Collections.Generic;
using UnityEngine;

public class MivolorLevel : ScriptableObject {

    [System.Serializable]
    public class Attribute
    {
        public int id;
        public int needExp;
        public string gradeName;
        public string message;
    }
    public List<Attribute> list = new List<Attribute>(); 
}
