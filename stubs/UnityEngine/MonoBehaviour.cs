// Stand-in for the UnityEngine engine (not the engine): scripts, coroutines and Invoke.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override void Fresh()
        {
            awoken = started = false;
        }

        // Finds the IEnumerator method by name and runs it at once up to its first yield.
        public Coroutine StartCoroutine(string methodName)
        {
            var routine = new Routine { owner = this, steps = (IEnumerator)Engine.Call(this, methodName) };
            if (routine.steps != null)
            {
                Engine.routines.Add(routine);
                Engine.Advance(routine);
            }
            return new Coroutine();
        }

        public void Invoke(string methodName, float time) =>
            Engine.routines.Add(new Routine { owner = this, method = methodName, dueTime = Engine.time + time, dueFrame = Engine.frame + 1 });
    }

    public sealed class Coroutine { }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    internal sealed class Routine
    {
        internal MonoBehaviour owner;
        internal IEnumerator steps;
        internal string method;
        internal double dueTime;
        internal int dueFrame;
        internal bool done;
    }
}
