using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// What Unity's scene files would be: each builder makes a scene's objects, adds the scripts of src/ that
// belong there and sets their references as the inspector would.
public static partial class Scenes
{
    public static void RegisterAll()
    {
        Host.Register("Title", Title);
        Host.Register("Tutorial", Tutorial);
        Host.Register("Boss", Boss);
        Host.Register("MainLobby2", MainLobby2);
        Host.Register("Play", Play);
        Host.Register("Play2", Play2);
        Host.Register("MainLobby", MainLobby);
    }

    // The buttons' onClick as the scene file wires them: pressing `button` calls `method` of `target` with `arg`.
    public static readonly List<(GameObject button, Component target, string method, string arg)> Wired = new List<(GameObject, Component, string, string)>();

    static void Wire(GameObject button, Component target, string method, string arg = null)
    {
        Wired.RemoveAll(w => !w.button);
        Wired.Add((button, target, method, arg));
    }

    // An object named after the field that holds it; panels that scripts open start inactive.
    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent.transform, false);
        if (!active)
            go.SetActive(false);
        return go;
    }

    // An object carrying a component, under a parent.
    public static T Obj<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    // Fills every unset reference of a script as the inspector would hold it: art and sound get blank
    // placeholders (arrays of `count`), a GameObject field an inactive panel named after it, a component
    // field an object of its own under the script's object. Returns the script.
    public static T Fill<T>(T script, int count = 12) where T : Component
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
        {
            if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
                continue;
            Type t = f.FieldType;
            object v = f.GetValue(script);
            if (t.IsArray && (v == null || ((Array)v).Length == 0) && Fillable(t.GetElementType()))
            {
                Array a = Array.CreateInstance(t.GetElementType(), count);
                for (int i = 0; i < count; i++)
                    a.SetValue(Placeholder(t.GetElementType(), f.Name + i, script.gameObject), i);
                f.SetValue(script, a);
            }
            else if (Fillable(t) && (v == null || (v is UnityEngine.Object o && !o)))
            {
                f.SetValue(script, Placeholder(t, f.Name, script.gameObject));
            }
        }
        return script;
    }

    static bool Fillable(Type t)
    {
        return t == typeof(GameObject) || (typeof(UnityEngine.Object).IsAssignableFrom(t) && !t.IsAbstract && t.Namespace != null && t.Namespace.StartsWith("UnityEngine"));
    }

    static object Placeholder(Type t, string name, GameObject owner)
    {
        if (t == typeof(Sprite) || t == typeof(AudioClip) || t == typeof(Texture) || t == typeof(Material))
        {
            UnityEngine.Object o = (UnityEngine.Object)Activator.CreateInstance(t);
            o.name = name;
            return o;
        }
        if (t == typeof(GameObject))
            return Obj(name, owner, false);
        return t == typeof(Transform) ? Obj(name, owner).transform : Obj(name, owner).AddComponent(t);
    }
}
