// Stand-in for the engine's immediate-mode GUI, input, resources, prefs, application and handheld
// calls, with the members the scripts call.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
        public enum FontStyle
        {
                Bold
        }

        public class GUIStyleState
        {
                public Texture2D background;
                public Color textColor;
        }

        public class GUIStyle
        {
                public GUIStyleState normal = new GUIStyleState();
                public GUIStyleState hover = new GUIStyleState();
                public GUIStyleState active = new GUIStyleState();
                public int fontSize;
                public Font font;
                public FontStyle fontStyle;
        }

        /// <summary>
        /// In a click pass only the first Button whose rect holds the point returns true; in the draw
        /// pass each call is recorded in Engine.Drawn.
        /// </summary>
        public static class GUI
        {
                internal static bool click, used;
                internal static float clickX, clickY;
                static readonly Stack<Rect> groups = new Stack<Rect>();

                public static bool Button(Rect position, string text, GUIStyle style)
                {
                        position = Offset(position);
                        Draw("Button", position, style.normal.background);
                        if (!click || used || !position.Contains(clickX, clickY))
                                return false;
                        return used = true;
                }

                public static void DrawTexture(Rect position, Texture image)
                {
                        Draw("DrawTexture", Offset(position), image);
                }

                public static void Box(Rect position, string text, GUIStyle style)
                {
                        if (!click)
                                Engine.Drawn.Add("Box " + Offset(position) + " " + text);
                }

                /// <summary>The rects of later calls are inside this one, until EndGroup.</summary>
                public static void BeginGroup(Rect position)
                {
                        // Later rects are only shifted by the group's corner and nothing is
                        // clipped; Unity's BeginGroup also cuts off whatever falls outside the
                        // group's rect.
                        groups.Push(Offset(position));
                }

                public static void EndGroup()
                {
                        groups.Pop();
                }

                static Rect Offset(Rect r)
                {
                        if (groups.Count > 0)
                        {
                                r.x += groups.Peek().x;
                                r.y += groups.Peek().y;
                        }
                        return r;
                }

                static void Draw(string call, Rect position, Texture image)
                {
                        if (!click)
                                Engine.Drawn.Add(call + " " + position + " " + (image ? image.name : "none"));
                }
        }

        public enum KeyCode
        {
                A,
                E
        }

        public static class Input
        {
                internal static string held;

                /// <summary>True in the frame that the key goes down.</summary>
                public static bool GetKeyDown(KeyCode key)
                {
                        return key.ToString() == held;
                }
        }

        public static class Resources
        {
                /// <summary>The texture stored at path under the Resources folder, named by that path, or null.</summary>
                public static Object Load(string path)
                {
                        // Only a .png file in a Resources folder beside the program counts, and
                        // the result is always an empty Texture2D named after the path; Unity
                        // loads any asset type built from a project Resources folder.
                        string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
                        return File.Exists(file) ? new Texture2D { name = Path.GetFileName(path) } : null;
                }
        }

        /// <summary>Kept in memory for as long as the program runs.</summary>
        public static class PlayerPrefs
        {
                static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

                public static void SetInt(string key, int value)
                {
                        ints[key] = value;
                }

                /// <summary>0 for a key never set.</summary>
                public static int GetInt(string key)
                {
                        return ints.GetValueOrDefault(key);
                }

                /// <summary>
                /// The empty body writes nothing anywhere, so stored values are lost when the
                /// program ends; Unity's Save writes the preferences to disk, where they outlast
                /// the program.
                /// </summary>
                public static void Save()
                {
                }
        }

        public static class Application
        {
                public static int loadedLevel { get; internal set; }
                public static string loadedLevelName { get; internal set; }

                /// <summary>Takes effect at the end of the frame.</summary>
                public static void LoadLevel(int index)
                {
                        Engine.pendingLevel = index;
                }

                public static void LoadLevel(string name)
                {
                        LoadLevel(Array.IndexOf(Engine.SceneNames, name));
                }

                public static void Quit()
                {
                        Engine.Quit = true;
                        Engine.Log.Add("quit");
                }
        }

        public enum AndroidActivityIndicatorStyle
        {
                Large
        }

        public static class Handheld
        {
                static AndroidActivityIndicatorStyle style;

                public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle indicatorStyle)
                {
                        style = indicatorStyle;
                }

                public static void StartActivityIndicator()
                {
                        Engine.Log.Add("busy indicator " + style);
                }
        }
}
