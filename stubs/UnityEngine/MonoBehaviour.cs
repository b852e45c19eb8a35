// Stand-in for the Unity engine's MonoBehaviour and yield instructions: coroutines
// (StartCoroutine/StopCoroutine), Invoke/InvokeRepeating by method name, and the objects a
// coroutine can yield (WaitForSeconds, WaitForEndOfFrame, Coroutine, AsyncOperation).
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken;
        internal bool m_enabledNotified;
        internal bool m_started;

        /// <summary>Runs the routine up to its first yield now, then on from the frame loop.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, routine, null); }
        public void StopCoroutine(Coroutine routine) { Engine.StopCoroutines(this, null, routine); }
        public void StopAllCoroutines() { Engine.StopCoroutines(this, null, null); }

        /// <summary>Calls the parameterless method of that name after time seconds of game time.</summary>
        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }

        /// <summary>Calls the method after time seconds, then every repeatRate seconds (at most once a frame).</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }

        public void CancelInvoke() { Engine.CancelInvokes(this, null); }
        public void CancelInvoke(string methodName) { Engine.CancelInvokes(this, methodName); }
        public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }
    }

    public class YieldInstruction
    {
    }

    /// <summary>Resumes the coroutine once that many seconds of scaled game time have passed.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    /// <summary>Resumes the coroutine at the end of the frame, after every LateUpdate.</summary>
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>A running coroutine; yielding it waits until it has finished.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_root;
        internal readonly System.Collections.Generic.Stack<IEnumerator> m_stack = new System.Collections.Generic.Stack<IEnumerator>();
        internal bool m_done;
        internal object m_wait;
        internal int m_waitFrame;
        internal double m_waitUntil;
        internal int m_endOfFrame;
    }

    /// <summary>A background operation; yielding it waits until isDone.</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal int m_doneFrame;

        public bool isDone { get { return Time.frameCount >= m_doneFrame; } }
        public float progress { get { return isDone ? 1f : 0f; } }
    }
}
