// Stand-in for the iTween plugin: moves and values that really run frame by frame in the player
// loop, with delay, ease, ping-pong loops and the onupdate/oncomplete messages.
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    static float Number(Hashtable args, string key, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    static Vector3 Point(Hashtable args, Vector3 otherwise)
    {
        return new Vector3(Number(args, "x", otherwise.x), Number(args, "y", otherwise.y), Number(args, "z", otherwise.z));
    }

    static void Run(GameObject target, Hashtable args, Func<Action<float>> begin)
    {
        float time = Number(args, "time", 1), elapsed = -Number(args, "delay", 0);
        // Defaults to easeOutQuad, while iTween's own default ease is easeOutExpo.
        string ease = args["easetype"] as string ?? "easeOutQuad";
        string loop = args["looptype"] as string ?? "none";
        bool forward = true;
        Action<float> apply = null;
        Engine.AddTween(() =>
        {
            if (!target) return false;
            elapsed += Time.deltaTime;
            if (elapsed < 0) return true;
            if (apply == null) apply = begin();
            float t = Mathf.Clamp01(elapsed / time), e = Easing.Evaluate(ease, t);
            apply(forward ? e : 1 - e);
            if (t < 1) return true;
            // Only "pingpong" repeats; a "loop" loop type ends after one pass and sends
            // oncomplete, where iTween would start it again.
            if (loop == "pingpong")
            {
                forward = !forward;
                elapsed = 0;
                return true;
            }
            if (args["oncomplete"] is string message) (args["oncompletetarget"] as GameObject ?? target).SendMessage(message);
            return false;
        });
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Run(target, args, () =>
        {
            Vector3 from = target.transform.position, to = Point(args, from);
            return e => target.transform.position = Vector3.Lerp(from, to, e);
        });
    }

    public static void MoveBy(GameObject target, Hashtable args)
    {
        Run(target, args, () =>
        {
            Vector3 from = target.transform.position, by = Point(args, Vector3.zero);
            return e => target.transform.position = from + by * e;
        });
    }

    /// <summary>One step of the way, for calls made every frame.</summary>
    public static void MoveUpdate(GameObject target, Hashtable args)
    {
        Vector3 from = target.transform.position;
        target.transform.position = Vector3.Lerp(from, Point(args, from), Time.deltaTime / Number(args, "time", 1));
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        Run(target, args, () =>
        {
            float from = Number(args, "from", 0), to = Number(args, "to", 0);
            GameObject receiver = args["onupdatetarget"] as GameObject ?? target;
            return e => receiver.SendMessage((string)args["onupdate"], from + (to - from) * e);
        });
    }
}
