/*
 * Loads the GradeList asset from Resources in Awake and exposes this component as a static
 * instance, so other code can look up grade rows by id.
 */
using UnityEngine;

public class GradeListGet : MonoBehaviour
{
    private GradeList gradeList;

    private static GradeListGet _instance;
    public static GradeListGet Instance
    {
        get
        {
            if (!_instance)
            {
            }
            return _instance;
        }
    }

    void Awake()
    {
        // Global Access
        _instance = this;
        gradeList = Resources.Load("GameData/GradeList") as GradeList;
    }

    public GradeList.Attribute GetData(int id)
    {

        // List.Find returns the first row with a matching id, or null when none matches.
        GradeList.Attribute attribute = gradeList.list.Find(p => (p.id == id));

        return attribute;
    }
}
