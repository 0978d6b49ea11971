// Stand-in for the Unity engine (UnityEngine): MonoBehaviour. Like Unity it finds Awake, Start, Update and
// invoked methods by name, private ones too; invokes run on scaled game time, coroutines step once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        class Pending
        {
            public string method;
            public float due, repeat;
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        readonly List<Pending> invokes = new List<Pending>();
        readonly List<IEnumerator> coroutines = new List<IEnumerator>();
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new Pending { method = methodName, due = Host.gameTime + time, repeat = repeatRate });
        }

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add(routine);
            }
        }

        public void StartCoroutine(string methodName)
        {
            if (Call(methodName) is IEnumerator routine)
            {
                StartCoroutine(routine);
            }
        }

        /// <summary>
        /// Reports through Host.Report rather than Unity's log.
        /// </summary>
        public static void print(object message)
        {
            Host.Report(message.ToString());
        }

        internal object Call(string methodName)
        {
            if (!methods.TryGetValue((GetType(), methodName), out MethodInfo method))
            {
                for (Type type = GetType(); method == null && type != null; type = type.BaseType)
                {
                    method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                }
                methods[(GetType(), methodName)] = method;
            }
            return method == null ? null : Host.Guard(() => method.Invoke(this, null));
        }

        internal override void EngineUpdate()
        {
            Call("Update");
        }

        internal void RunInvokes()
        {
            foreach (var pending in invokes.ToArray())
            {
                if (pending.due <= Host.gameTime)
                {
                    if (pending.repeat > 0)
                    {
                        pending.due += pending.repeat;
                    }
                    else
                    {
                        invokes.Remove(pending);
                    }
                    Call(pending.method);
                }
            }
        }

        /// <summary>
        /// Each coroutine advances exactly one step per frame, whatever it yields, whereas Unity
        /// waits as the yielded instruction says, for example WaitForSeconds.
        /// </summary>
        internal void StepCoroutines()
        {
            foreach (var routine in coroutines.ToArray())
            {
                if (!(Host.Guard(() => routine.MoveNext()) is true))
                {
                    coroutines.Remove(routine);
                }
            }
        }
    }
}
