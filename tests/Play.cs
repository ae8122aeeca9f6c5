using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

/// <summary>Runs the example program on typed commands, as a user does.</summary>
static class Play
{
        static readonly string[] Level1 = { "click 320 320", "click 220 190", "wait 0.1" };

        /// <summary>What the program printed after each command, in order.</summary>
        public static string[] Run(params string[] commands)
        {
                ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "example.dll") + "\"")
                {
                        RedirectStandardInput = true,
                        RedirectStandardOutput = true
                };
                using Process p = Process.Start(start);
                p.StandardInput.Write(string.Join("\n", commands) + "\n");
                p.StandardInput.Close();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output.Split("\n> ").Skip(2).ToArray();
        }

        /// <summary>Plays level 1 from the menu; the first block is the level's first screen.</summary>
        public static string[] InLevel(params string[] commands)
        {
                return Run(Level1.Concat(commands).ToArray()).Skip(Level1.Length - 1).ToArray();
        }

        public static string[] Waits(int count)
        {
                return Enumerable.Repeat("wait 0.1", count).ToArray();
        }

        /// <summary>The x and z where the object stands, or null once it is gone.</summary>
        public static float[] Where(string block, string name)
        {
                Match m = Regex.Match(block, "\n  " + name + @" \((\S+), \S+, (\S+)\)");
                return m.Success ? new[] { float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture) } : null;
        }

        /// <summary>How far the object stands from the player, at the origin.</summary>
        public static double Distance(string block, string name)
        {
                float[] p = Where(block, name);
                return Math.Sqrt(p[0] * p[0] + p[1] * p[1]);
        }
}
