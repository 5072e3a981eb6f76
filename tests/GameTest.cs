// Base of every test: a fresh engine stand-in and fresh game statics, and small helpers that lay out
// the named objects the scripts look up.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    static Dictionary<FieldInfo, object> initial;

    protected GameTest()
    {
        EngineHost.Reset();
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // The game keeps its state in statics: each test starts from their first values, with fresh
        // copies of lists and arrays.
        initial ??= typeof(LevelParser).Assembly.GetTypes()
            .Where(t => !t.IsGenericTypeDefinition && !t.Name.Contains('<'))
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(f => !f.IsLiteral && !f.IsInitOnly)
            .ToDictionary(f => f, f => f.GetValue(null));
        foreach (var (field, value) in initial)
            field.SetValue(null, value is Array a ? a.Clone() : value is IList list ? Activator.CreateInstance(value.GetType(), list) : value);
    }

    public static GameObject Obj(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    // A GUI texture centred on a viewport point, 100 by 50 pixels.
    public static GUITexture Gui(string name, float x, float y, GameObject parent = null)
    {
        var tex = Obj(name, parent).AddComponent<GUITexture>();
        tex.transform.position = new Vector3(x, y, 0);
        tex.pixelInset = new Rect(-50, -25, 100, 50);
        return tex;
    }

    public static GUIText Text(string name, GameObject parent = null) => Obj(name, parent).AddComponent<GUIText>();

    // A button the engine sends OnMouseDown to: Menu3DButton hands its name on and pushes its body.
    public static GUITexture Button(string name, float x, float y, GameObject parent = null)
    {
        var tex = Gui(name, x, y, parent);
        tex.gameObject.AddComponent<Rigidbody>();
        tex.gameObject.AddComponent<Menu3DButton>();
        return tex;
    }

    protected static Vector2 Centre(GUITexture tex)
    {
        Rect r = tex.GetScreenRect();
        return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
    }

    protected static void ClickOn(GUITexture tex) => EngineHost.Click(Centre(tex));

    // The engine's trigger message from the named object to the spawned bike's body.
    protected static void Touch(string thing) =>
        GameObject.Find("body").SendMessage("OnTriggerEnter", GameObject.Find(thing).GetComponent<Collider>());

    protected static void NoErrors() => Assert.Empty(EngineHost.Errors);
}
