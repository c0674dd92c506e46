/*
 * Asset table of grade rows, each holding an id, a grade value, a name and a message.
 */
using System.Collections.Generic;
using UnityEngine;

public class GradeList : ScriptableObject {

    [System.Serializable]
    public class Attribute
    {
        public int id;
        public int gradeValue;
        public string gradeName;
        public string message;
    }
    public List<Attribute> list = new List<Attribute>();
}
