// The program's start, doing the engine's host part: it builds the scenes that the engine would
// load, and plays them from commands read one a line:
//   wait SECONDS   runs the frames of that much time
//   key KEY        holds KEY down for one frame
//   click X Y      clicks screen point X, Y (800x480) in one frame
//   shoot          in a level, fires a bullet at the nearest live zombie and runs one frame
// After each command it prints what happened, the last frame's screen and the scene's objects.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
        public static void Main()
        {
                Engine.SceneNames = new[] { "Menu", null, "Level 1", "Level 2", "Level 3", "Level 4", "Level 5", "Level 6" };
                Engine.BuildScene = Build;
                Console.WriteLine("commands: wait SECONDS | key KEY | click X Y | shoot");
                Engine.LoadLevel(0);
                Engine.Frame();
                Show("start");
                string line;
                while (!Engine.Quit && (line = Console.ReadLine()) != null)
                {
                        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                        float a = 0, b = 0;
                        if (w.Length == 2 && w[0] == "wait" && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out a))
                                for (int i = 0; i < Math.Round(a * 50) && !Engine.Quit; i++)
                                        Engine.Frame();
                        else if (w.Length == 2 && w[0] == "key")
                                Engine.Frame(w[1]);
                        else if (w.Length == 3 && w[0] == "click" && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out a)
                                && float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out b))
                                Engine.Frame(null, a, b);
                        else if (w.Length == 1 && w[0] == "shoot")
                                Shoot();
                        else
                                Console.WriteLine("unknown command: " + line);
                        Show(line);
                }
        }

        /// <summary>Scene 0 is the menu; scenes 2 to 7 are the six levels.</summary>
        static void Build(int index)
        {
                if (index == 0)
                {
                        GameObject menu = new GameObject("Menu");
                        menu.AddComponent<AudioSource>().Play();
                        menu.AddComponent<live_manue>();
                        return;
                }
                GameObject player = new GameObject("Player");
                player.AddComponent<AudioSource>();
                gui_script hud = new GameObject("HUD").AddComponent<gui_script>();
                for (int i = 1; i <= 12; i++)
                        typeof(gui_script).GetField("h" + i.ToString("00")).SetValue(hud, new Texture2D { name = "h" + i.ToString("00") });
                float[] x = { -20, -10, 0, 10, 20 };
                float[] z = { 40, 50, 60, 70, 75 };
                for (int i = 0; i < 5; i++)
                {
                        GameObject zombie = new GameObject("Zombie " + (i + 1));
                        zombie.transform.position = new Vector3(x[i], 0, z[i]);
                        zombie.AddComponent<Animation>();
                        Loinscript l = zombie.AddComponent<Loinscript>();
                        l.Target = player.transform;
                        l.tex = new Texture2D { name = "blood" };
                        // As the scene stores it: no bullet near, so the zombie sleeps until one comes.
                        l.DistBull = 100;
                }
                movment mover = new GameObject("Mover").AddComponent<movment>();
                mover.transform.position = new Vector3(0, 0, -10);
                mover.pointa = Point("Point A", -20);
                mover.pointb = Point("Point B", 20);
        }

        static GameObject Point(string name, float x)
        {
                GameObject point = new GameObject(name);
                point.transform.position = new Vector3(x, 0, -30);
                return point;
        }

        static void Shoot()
        {
                Loinscript target = Engine.Objects.Select(g => g.GetComponent<Loinscript>()).Where(l => l && l.count < 2)
                        .OrderBy(l => Vector3.Distance(l.transform.position, l.Target.position)).FirstOrDefault();
                if (target)
                {
                        GameObject shot = new GameObject("Bullet") { tag = "Bullet" };
                        shot.transform.position = target.Target.position;
                        shot.AddComponent<Bullet>().target = target;
                }
                Engine.Frame();
        }

        static void Show(string command)
        {
                Console.WriteLine("> " + command);
                foreach (string e in Engine.Log)
                        Console.WriteLine(e);
                Engine.Log.Clear();
                Console.WriteLine("screen:");
                foreach (string d in Engine.Drawn)
                        Console.WriteLine("  " + d);
                Console.WriteLine("objects:");
                foreach (GameObject g in Engine.Objects)
                {
                        Animation anim = g.GetComponent<Animation>();
                        Console.WriteLine("  " + g.name + " " + g.transform.position + (anim && anim.clip != null ? " " + anim.clip : ""));
                }
        }
}

/// <summary>
/// The player's shot: it flies at its zombie at a steady speed and, on reaching it, gives it the
/// collision that the engine's physics would report, then goes.
/// </summary>
public class Bullet : MonoBehaviour
{
        public Loinscript target;

        public virtual void Update()
        {
                transform.position = Vector3.MoveTowards(transform.position, target.transform.position, Time.deltaTime * 100);
                if (Vector3.Distance(transform.position, target.transform.position) < 1)
                {
                        Engine.Send(target.gameObject, "OnCollisionEnter", new Collision { other = gameObject });
                        Destroy(gameObject);
                }
        }
}
