// Stand-in for the engine's player loop, not the engine itself: it holds the loaded scene, runs
// fixed frames of 1/50 s, calls the scripts' messages by name, and records what happened and what
// the screen shows. A host program gives it the scenes and the input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
        public static class Engine
        {
                /// <summary>Builds the scene of a build index; the host's part.</summary>
                public static Action<int> BuildScene;
                /// <summary>The scenes' names by build index.</summary>
                public static string[] SceneNames;
                /// <summary>What happened since the host last cleared it: loads, sounds, animations, prints.</summary>
                public static readonly List<string> Log = new List<string>();
                /// <summary>Each GUI call of the last frame's draw pass.</summary>
                public static readonly List<string> Drawn = new List<string>();
                public static bool Quit;

                internal static readonly List<GameObject> scene = new List<GameObject>();
                internal static double now;
                internal static double levelStart;
                internal static int frame;
                internal static int pendingLevel = -1;
                static readonly List<Pending> invokes = new List<Pending>();
                static readonly List<Pending> routines = new List<Pending>();
                static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();

                class Pending
                {
                        public MonoBehaviour owner;
                        public string name;
                        public IEnumerator routine;
                        public double due;
                        public float rate = -1;
                        public int frame;
                }

                public static IEnumerable<GameObject> Objects => scene;

                public static void LoadLevel(int index)
                {
                        foreach (GameObject go in scene)
                                go.destroyed = true;
                        scene.Clear();
                        invokes.Clear();
                        routines.Clear();
                        doomed.Clear();
                        Application.loadedLevel = index;
                        Application.loadedLevelName = SceneNames[index];
                        levelStart = now;
                        Log.Add("scene " + index + " " + SceneNames[index] + " loaded");
                        BuildScene(index);
                }

                /// <summary>
                /// One frame: Start for new behaviours, Update, due invokes and coroutines, OnGUI once
                /// for the click if there is one and once to draw, due destroys, then a level load.
                /// </summary>
                public static void Frame(string key = null, float clickX = -1, float clickY = -1)
                {
                        Input.held = key;
                        Time.deltaTime = 0.02f * Time.timeScale;
                        List<MonoBehaviour> all = Behaviours();
                        foreach (MonoBehaviour b in all.Where(b => !b.started))
                        {
                                b.started = true;
                                Call(b, "Start");
                        }
                        foreach (MonoBehaviour b in all)
                                Call(b, "Update");
                        foreach (Pending p in invokes.ToArray())
                        {
                                if (!invokes.Contains(p) || !p.owner || p.due > now + 1e-6)
                                        continue;
                                if (p.rate < 0)
                                        invokes.Remove(p);
                                else
                                        p.due += p.rate;
                                Call(p.owner, p.name);
                        }
                        foreach (Pending p in routines.ToArray())
                        {
                                if (!p.owner || p.frame == frame || p.due > now + 1e-6)
                                        continue;
                                routines.Remove(p);
                                Step(p.owner, p.routine);
                        }
                        if (clickX >= 0)
                                GUIPass(Behaviours(), clickX, clickY);
                        Drawn.Clear();
                        GUIPass(Behaviours(), -1, -1);
                        foreach (var d in doomed.Where(d => d.at <= now + 1e-6).ToArray())
                        {
                                doomed.Remove(d);
                                d.obj.destroyed = true;
                                scene.Remove(d.obj as GameObject);
                        }
                        now += Time.deltaTime;
                        frame++;
                        if (pendingLevel >= 0)
                        {
                                int index = pendingLevel;
                                pendingLevel = -1;
                                LoadLevel(index);
                        }
                }

                /// <summary>Calls a message on each behaviour of the object, as the engine does for OnCollisionEnter.</summary>
                public static void Send(GameObject to, string message, object arg)
                {
                        foreach (MonoBehaviour b in to.components.OfType<MonoBehaviour>().ToArray())
                                Call(b, message, arg);
                }

                static List<MonoBehaviour> Behaviours()
                {
                        return scene.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
                }

                static void GUIPass(List<MonoBehaviour> all, float x, float y)
                {
                        GUI.click = x >= 0;
                        GUI.clickX = x;
                        GUI.clickY = y;
                        GUI.used = false;
                        foreach (MonoBehaviour b in all)
                                Call(b, "OnGUI");
                }

                /// <summary>Calls a script's method by name; an exception is logged and the frame goes on.</summary>
                internal static void Call(MonoBehaviour b, string name, params object[] args)
                {
                        MethodInfo m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                        if (m == null || !b)
                                return;
                        try
                        {
                                m.Invoke(b, args.Length == 0 ? null : args);
                        }
                        catch (TargetInvocationException e)
                        {
                                Log.Add(b.gameObject.name + ": " + e.InnerException.GetType().Name + " in " + name + ": " + e.InnerException.Message);
                        }
                }

                internal static void Invoke(MonoBehaviour owner, string name, float delay, float rate)
                {
                        invokes.Add(new Pending { owner = owner, name = name, due = now + delay, rate = rate });
                }

                internal static void CancelInvoke(MonoBehaviour owner, string name)
                {
                        invokes.RemoveAll(p => p.owner == owner && p.name == name);
                }

                /// <summary>Runs a coroutine's next step; what it yields says when the one after runs.</summary>
                internal static void Step(MonoBehaviour owner, IEnumerator routine)
                {
                        if (!routine.MoveNext())
                                return;
                        WaitForSeconds wait = routine.Current as WaitForSeconds;
                        routines.Add(new Pending { owner = owner, routine = routine, due = now + (wait == null ? 0 : wait.seconds), frame = frame });
                }

                internal static void Destroy(Object obj, float t)
                {
                        doomed.Add((obj, now + t));
                }
        }
}
