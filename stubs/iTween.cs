// Stand-in for the iTween plug-in, which cannot be had here. Only MoveTo and Hash, with the keys
// the project uses: "delay", "time", "x", "y", "easeType" (easeInOutSine; any other eases
// linearly), "loopType" (none only), "onStart" and "onStartParams". Each tween is a component on
// its target, run by the frame loop: once its delay has passed since MoveTo, it sends onStart
// (with its parameter) to the target, then moves the target's position from where it is then to
// x, y over time, and removes itself. A tween without x and y moves nothing: a timer.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Hashtable args;
    float created;
    float begun;
    bool running;
    Vector3 from;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.created = Time.time;
    }

    float Number(string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

    void Update()
    {
        if (!running)
        {
            if (Time.time - created < Number("delay", 0))
            {
                return;
            }
            running = true;
            begun = Time.time;
            from = transform.position;
            if (args["onStart"] is string message)
            {
                gameObject.SendMessage(message, args["onStartParams"], SendMessageOptions.DontRequireReceiver);
            }
        }
        float time = Number("time", 1);
        float t = time > 0 ? Math.Min(1, (Time.time - begun) / time) : 1;
        if (args.ContainsKey("x") || args.ContainsKey("y"))
        {
            float eased = (args["easeType"] as string) == "easeInOutSine" ? (float)(-0.5 * (Math.Cos(Math.PI * t) - 1)) : t;
            var to = new Vector3(Number("x", from.x), Number("y", from.y), from.z);
            transform.position = from + (to - from) * eased;
        }
        if (t >= 1)
        {
            gameObject.RemoveComponent(this);
        }
    }
}
