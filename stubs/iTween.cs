// Stand-in for the iTween plug-in: MoveTo tweens an object's local position, frame by frame.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

    Vector3 from, to;
    float time, delay, elapsed;

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        // Local, whereas iTween defaults to world space.
        tween.from = target.transform.localPosition;
        tween.to = (Vector3)args["position"];
        tween.time = Convert.ToSingle(args["time"]);
        tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        // Linear, unlike iTween's default easeOutExpo.
        float k = Math.Min((elapsed - delay) / time, 1f);
        transform.localPosition = new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k);
        enabled = k < 1f;
    }
}
