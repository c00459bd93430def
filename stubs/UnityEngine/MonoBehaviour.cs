// Stand-in for Unity's MonoBehaviour, written from what the game's scripts call: Invoke,
// InvokeRepeating, CancelInvoke and coroutines, all run by the Engine on simulated time.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.Schedule(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            Engine.Cancel(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.Cancel(this, methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal override Component CloneFor(GameObject target)
        {
            var c = (MonoBehaviour)base.CloneFor(target);
            c.awoken = false;
            c.started = false;
            return c;
        }
    }

    /// <summary>
    /// This stub's Coroutine does not derive from YieldInstruction, unlike Unity's Coroutine, which
    /// does.
    /// </summary>
    public sealed class Coroutine
    {
        internal IEnumerator routine;
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
