// Stand-in for the iTween tweening plug-in: MoveAdd really moves the object by the amount over
// the time; PunchScale, ShakeScale and RotateBy end where they start, so they leave it as it is.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 amount;
    float duration;
    float elapsed;

    public static void MoveAdd(GameObject target, Vector3 amount, float time)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.amount = amount;
        tween.duration = time;
    }

    public static void PunchScale(GameObject target, Vector3 amount, float time)
    {
    }

    public static void ShakeScale(GameObject target, Vector3 amount, float time)
    {
    }

    public static void RotateBy(GameObject target, Hashtable args)
    {
    }

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    void Update()
    {
        float step = duration <= 0f ? 1f : Mathf.Min(Time.deltaTime, duration - elapsed) / duration;
        elapsed += Time.deltaTime;
        transform.position += amount * step;
        if (elapsed >= duration)
        {
            Destroy(this);
        }
    }
}
