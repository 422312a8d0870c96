// Stand-in for the Unity engine: the base class of the scripts, with the engine's calls by name,
// Invoke and coroutines on game time, and print.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

public class MonoBehaviour : Component {

    // an Invoke waiting for its time, or a coroutine waiting to go on
    class Pending {
        public string method;
        public IEnumerator routine;
        public float at, rate;
    }

    readonly List<Pending> pending = new List<Pending>();
    internal bool started;

    public static void print(object message)
    {
        Engine.log.Add("print " + message);
    }

    public void Invoke(string methodName, float time)
    {
        InvokeRepeating(methodName, time, 0);
    }

    public void InvokeRepeating(string methodName, float time, float repeatRate)
    {
        pending.Add(new Pending { method = methodName, at = Time.time + time, rate = repeatRate });
    }

    public void CancelInvoke(string methodName)
    {
        pending.RemoveAll(p => p.method == methodName);
    }

    public void StartCoroutine(IEnumerator routine)
    {
        GoOn(new Pending { routine = routine });
    }

    // runs the coroutine to its next yield
    void GoOn(Pending coroutine)
    {
        if (coroutine.routine.MoveNext())
        {
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.at = Time.time + (wait == null ? 0 : wait.seconds);
            pending.Add(coroutine);
        }
    }

    // the Invoke calls and coroutines that are due, each once in a frame
    internal void RunDue()
    {
        foreach (Pending due in pending.ToArray())
        {
            if (!pending.Contains(due) || due.at > Time.time)
                continue;
            if (due.rate > 0)
                due.at += due.rate;
            else
                pending.Remove(due);
            if (due.routine != null)
                GoOn(due);
            else
                Call(due.method);
        }
    }

    // the engine calls Awake, Start, Update, OnGUI and Invoke's methods by their names
    internal void Call(string method)
    {
        MethodInfo found = GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
        found?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
    }
}

public class WaitForSeconds {

    internal readonly float seconds;

    public WaitForSeconds(float seconds)
    {
        this.seconds = seconds;
    }
}
}
