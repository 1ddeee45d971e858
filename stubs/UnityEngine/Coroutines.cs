// Stand-in for the Unity engine (UnityEngine), written for this project: what a coroutine can yield
// (WaitForSeconds, a Coroutine, an AsyncOperation; also null, a nested IEnumerator or a WWW, see Engine).
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal object m_Wait;
        internal int m_YieldFrame;
        internal double m_ResumeTime;
        internal bool m_Finished;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
        }
    }

    // Returned by Application.LoadLevelAsync (done once the scene is built) and Resources.UnloadUnusedAssets.
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; private set; }

        public float progress { get; private set; }

        internal void Complete()
        {
            isDone = true;
            progress = 1f;
        }
    }
}
