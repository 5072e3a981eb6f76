// Stand-in for the iTween tweening library (outside code): called members only. A tween is a
// component on its target that waits delay + time in scaled time, then applies its target values
// (x/y/z/position/path/islocal, alpha, scale, rotation, amount) at once and sends oncomplete.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInExpo, easeOutExpo }
    public enum LoopType { none, loop, pingPong }

    enum Kind { Move, MoveAdd, Rotate, RotateAdd, Scale, Fade, Shake }

    Kind kind;
    Hashtable args;
    float due;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i].ToString().ToLowerInvariant()] = args[i + 1];
        return table;
    }

    static void Launch(GameObject target, Hashtable args, Kind kind)
    {
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.due = Time.time + Number(args, "delay", 0) + Number(args, "time", 1);
    }

    static float Number(Hashtable args, string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Move);
    public static void MoveTo(GameObject target, Vector3 position, float time) => MoveTo(target, Hash("position", position, "time", time));
    public static void MoveAdd(GameObject target, Hashtable args) => Launch(target, args, Kind.MoveAdd);
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Rotate);
    public static void RotateAdd(GameObject target, Hashtable args) => Launch(target, args, Kind.RotateAdd);
    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Scale);
    public static void FadeTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Fade);
    /// <summary>
    /// A shake changes nothing here, since Apply has no case for it, while iTween jiggles the
    /// object for the given time and then settles it back where it began.
    /// </summary>
    public static void ShakePosition(GameObject target, Vector3 amount, float time) => Launch(target, Hash("amount", amount, "time", time), Kind.Shake);
    public static void ShakeRotation(GameObject target, Hashtable args) => Launch(target, args, Kind.Shake);

    public static void Stop(GameObject target)
    {
        foreach (var tween in target.GetComponentsInChildren<iTween>()) if (tween.gameObject == target) Destroy(tween);
    }

    // A full-screen texture whose alpha CameraFadeTo sets.
    static GUITexture cameraFade;
    public static GameObject CameraFadeAdd()
    {
        if (!cameraFade)
        {
            cameraFade = new GameObject("iTween Camera Fade").AddComponent<GUITexture>();
            cameraFade.color = new Color(0, 0, 0, 0);
        }
        return cameraFade.gameObject;
    }
    public static void CameraFadeTo(Hashtable args)
    {
        if (cameraFade) Launch(cameraFade.gameObject, args, Kind.Fade);
    }

    void Update()
    {
        if (Time.time < due) return;
        Apply();
        // The tween always ends after one run, with easetype and looptype ignored, whereas iTween
        // repeats a tween whose looptype is loop or pingPong and eases it along its curve.
        Destroy(this);
        if (args.ContainsKey("oncomplete"))
        {
            var receiver = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
            // Only the message name is sent, while iTween also passes the oncompleteparams value
            // as the argument.
            receiver.SendMessage((string)args["oncomplete"]);
        }
    }

    Vector3 Axes(Vector3 v)
    {
        if (args.ContainsKey("x")) v.x = Number(args, "x", 0);
        if (args.ContainsKey("y")) v.y = Number(args, "y", 0);
        if (args.ContainsKey("z")) v.z = Number(args, "z", 0);
        return v;
    }

    void Apply()
    {
        bool local = args.ContainsKey("islocal") && (bool)args["islocal"];
        switch (kind)
        {
            case Kind.Move:
                Vector3 p = local ? transform.localPosition : transform.position;
                if (args["position"] is Vector3 v) p = v;
                else if (args["position"] is Transform t) p = t.position;
                else if (args["path"] is Vector3[] path) p = path[path.Length - 1];
                p = Axes(p);
                if (local) transform.localPosition = p; else transform.position = p;
                break;
            case Kind.MoveAdd:
                transform.Translate(args["amount"] is Vector3 a ? a : Axes(Vector3.zero));
                break;
            case Kind.Rotate:
                Vector3 e = Axes(local ? transform.localEulerAngles : transform.eulerAngles);
                if (local) transform.localEulerAngles = e; else transform.eulerAngles = e;
                break;
            case Kind.RotateAdd:
                transform.Rotate(args["amount"] is Vector3 r ? r : Axes(Vector3.zero));
                break;
            case Kind.Scale:
                transform.localScale = Axes(transform.localScale);
                break;
            case Kind.Fade:
                float alpha = Number(args, "alpha", Number(args, "amount", 0));
                foreach (var tex in GetComponentsInChildren<GUITexture>()) { var c = tex.color; c.a = alpha; tex.color = c; }
                foreach (var text in GetComponentsInChildren<GUIText>()) { var c = text.color; c.a = alpha; text.color = c; }
                foreach (var rend in GetComponentsInChildren<Renderer>()) { var c = rend.material.color; c.a = alpha; rend.material.color = c; }
                break;
        }
    }
}

// Named paths of nodes set in the scene; a path registers itself under its name when enabled.
public class iTweenPath : MonoBehaviour
{
    static Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();
    public string pathName = string.Empty;
    public List<Vector3> nodes = new List<Vector3>();

    void OnEnable() => paths[pathName] = this;

    /// <summary>
    /// An unknown name throws KeyNotFoundException here, while iTweenPath logs a message and
    /// returns null.
    /// </summary>
    public static Vector3[] GetPath(string requestedName) => paths[requestedName].nodes.ToArray();
}
