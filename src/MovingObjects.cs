/*
 * Waits delay seconds after Start, then hands the object to an iTween move along x or y with the
 * configured time, easing and loop type.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MovingObjects : MonoBehaviour
{
    public bool xDir;
    public bool UI;
    public float distance;
    public float time;
    public float delay;
    private float _val;
    public iTween.EaseType effectType;
    public iTween.LoopType loopType;
    // Use this for initialization
    void Start()
    {
        StartCoroutine("Call");
    }

    IEnumerator Call()
    {
        yield return new WaitForSeconds(delay);
        if (!UI)
        {
            if (xDir)
            {
                _val = transform.position.x;
                iTween.MoveTo(gameObject, iTween.Hash("x", _val + distance, "looptype", loopType, "time", time, "easeType", effectType));
            }

            else
            {
                _val = transform.position.y;
                iTween.MoveTo(gameObject, iTween.Hash("y", _val + distance, "looptype", loopType, "time", time, "easeType", effectType));
            }
        }
        else
        {
            if (xDir)
            {
                _val = transform.position.x;
                // In UI mode, distance is the target coordinate itself. Otherwise the target is
                // the current position plus distance, so with x at 3 and distance 2 the object
                // moves to 5.
                iTween.MoveTo(gameObject, iTween.Hash("x", distance, "looptype", loopType, "time", time, "easeType", effectType));
            }

            else
            {
                _val = transform.position.y;
                iTween.MoveTo(gameObject, iTween.Hash("y", distance, "looptype", loopType, "time", time, "easeType", effectType));
            }
        }
    }
}
