/*
 * Moves the object back and forth on x with iTween, and each finished leg's OnComplete callback
 * starts the opposite leg. speed is each leg's duration in seconds, so a larger value is slower.
 */
using UnityEngine;

public class MovingObjScript : MonoBehaviour
{
    public float startx = 11;
    public float endx = -9;
    public float speed = 1;

    void Start()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", endx, "time", speed, "easeType", iTween.EaseType.linear, "OnComplete", "complete1"));

    }

    void complete1()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", startx, "time", speed, "easeType", iTween.EaseType.linear, "OnComplete", "complete2"));

    }

    void complete2()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", endx, "time", speed, "easeType", iTween.EaseType.linear, "OnComplete", "complete1"));

    }
}
