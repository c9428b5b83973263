using UnityEngine;
using UnityEngine.UI;

// What a scene file holds, made in code: objects named after the field they fill, under a parent.
static class Make
{
    public static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (tag != null) go.tag = tag;
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(string name, GameObject parent = null, string tag = null, bool active = true) where T : Component
    {
        return Obj(name, parent, tag, active).AddComponent<T>();
    }

    public static GameObject[] Objs(string name, int count, GameObject parent = null, bool active = true)
    {
        GameObject[] list = new GameObject[count];
        for (int i = 0; i < count; i++) list[i] = Obj(name + i, parent, null, active);
        return list;
    }

    public static Text Text(string name, GameObject parent = null) { return Add<Text>(name, parent); }

    // An object that triggers and collisions reach.
    public static GameObject Body(string name, GameObject parent = null, string tag = null, bool active = true)
    {
        GameObject go = Obj(name, parent, tag, active);
        go.AddComponent<Collider>();
        return go;
    }

    public static GameObject At(this GameObject go, float x, float y, float z)
    {
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    // Sets a field at any access level, as the Inspector sets [SerializeField] private fields.
    public static T Set<T>(this T c, string field, object value) where T : Component
    {
        for (System.Type t = c.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
            if (f != null) { f.SetValue(c, value); return c; }
        }
        throw new System.MissingFieldException(c.GetType().Name, field);
    }

    // A prefab: kept outside the scene; the art is not here, so it is blank.
    public static GameObject Prefab(string name) { return Host.Asset(new GameObject(name)); }
}
