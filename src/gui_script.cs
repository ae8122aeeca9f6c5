/*
 * Runs the level HUD and end-of-level state. It holds static fields (HEALTH, currentscore, kill,
 * stopescene, timeOver, levelcomplet) that enemy scripts read and change directly. Start resets
 * those statics, which survive a scene reload, and loads the font and button art from Resources.
 * Each OnGUI pass draws the health bar, countdown and target counter and raises timeOver or
 * levelcomplet. When exactly one of those is set, or kill is set, it freezes time with
 * Time.timeScale = 0 and draws a dialog with restart and main-menu buttons. Layout uses an 800x480
 * design space scaled to the screen by GetWidth and GetHeight.
 */
using UnityEngine;

[System.Serializable]
public class gui_script

        : MonoBehaviour
{
        /// <summary>
        /// Raised by enemies on their second bullet hit and compared against targetscore in
        /// showgui.
        /// </summary>
        public static int currentscore;
        /// <summary>
        /// Read by enemy scripts as a global freeze switch; nothing in this class sets it.
        /// </summary>
        public static bool stopescene;
        public GUIStyle labels;
        /// <summary>
        /// Whole seconds since level load plus one, refreshed by showgui while the level runs;
        /// Awake only seeds it from Time.time.
        /// </summary>
        public int startTime;
        /// <summary>
        /// Seconds remaining, computed in OnGUI after showgui has drawn, so the label shows the
        /// value from the previous pass.
        /// </summary>
        public int Etimer;
        public int timer;
        public int w;
        public int h;
        /// <summary>
        /// Set by healthbar once HEALTH is 0 or below; it freezes the game, shows the dialog and
        /// makes Loinscript silence Target's sound.
        /// </summary>
        public static bool kill;
        public Texture2D h01;
        public Texture2D h02;
        public Texture2D h03;
        public Texture2D h04;
        public Texture2D h05;
        public Texture2D h06;
        public Texture2D h07;
        public Texture2D h08;
        public Texture2D h09;
        public Texture2D h10;
        public Texture2D h11;
        public Texture2D h12;
        public Texture2D levelfailedtxture;
        public int targetscore = 5;
        public static bool timeOver;
        public static bool levelcomplet;
        public GUIStyle RestartButtonStyle;
        public GUIStyle LevelsButtonStyle;
        /// <summary>
        /// Length of the level in seconds; the countdown label disappears and timeOver is raised
        /// once startTime reaches it.
        /// </summary>
        public double timeDuration = 160;
        /// <summary>
        /// The whole scaled design area, used as the dialog's group; set in Start.
        /// </summary>
        private Rect GroupRect;


        public virtual void Awake()
        {
                startTime = (int)Time.time;
        }

        /// <summary>
        /// Starts at 120; each enemy claw tick takes 5. Start sets it to 120 again because a static
        /// keeps its value across reloads.
        /// </summary>
        public static int HEALTH = 120;
        public virtual void Start()
        {
                // Restores normal time in case the scene was entered while a dialog had frozen it.
                Time.timeScale = 1f;
                kill = false;
                HEALTH = 120;
                currentscore = 0;
                timeOver = false;
                levelcomplet = false;
                labels.normal.textColor = Color.yellow;
                // Scales a 36-point size from the 800-wide design; on a 1280-wide screen this
                // gives 57.
                labels.fontSize = GetWidth(36);
                labels.font = Resources.Load("28 Days Later_0") as Font;
                labels.fontStyle = FontStyle.Bold;
                GroupRect = new Rect(0, 0, GetWidth(800), GetHeight(480));
                levelfailedtxture = Resources.Load("failed-frame") as Texture2D;
                RestartButtonStyle.normal.background = Resources.Load("restart-btn-off") as Texture2D;
                RestartButtonStyle.hover.background = Resources.Load("restart-btn-on") as Texture2D;
                RestartButtonStyle.active.background = Resources.Load("restart-btn-on") as Texture2D;
                LevelsButtonStyle.normal.background = Resources.Load("main-menu-btn-off") as Texture2D;
                LevelsButtonStyle.hover.background = Resources.Load("main-menu-btn-on") as Texture2D;
                LevelsButtonStyle.active.background = Resources.Load("main-menu-btn-on") as Texture2D;
        }

        public virtual void Update()
        {
                // Cached each frame for the timer and target label positions, which are fractions
                // of the screen.
                w = Screen.width;
                h = Screen.height;
                timer = startTime;
        }

        public virtual void OnGUI()
        {
                showgui();
                Etimer = (int)(timeDuration - startTime);
        }

        public virtual void showgui()
        {
                healthbar();
                if (timeOver == false && levelcomplet == false)
                        startTime = (int)(Time.timeSinceLevelLoad + 1);
                if (startTime < timeDuration)
                {
                        // Overwrites the size set in Start on every pass; the Target label below
                        // uses the same style and so gets this size too.
                        labels.fontSize = TimerFormat.getFontSize(22);
                        // Only the position scales with the screen; the 200x40 box size is in raw
                        // pixels.
                        GUI.Box(new Rect(0.8f * w, 0.04f * h, 200, 40), "Time : " + TimerFormat.FormatTime(Etimer), labels);
                }
                else
                        timeOver = true;
                if (currentscore < targetscore)
                {
                        GUI.Box(new Rect(0.02f * w, 0.11f * h, 200, 40), "Target : " + currentscore + "/" + targetscore, labels);
                }
                else
                {
                        levelcomplet = true;
                        // Example: finishing build index 2 writes LockedLevel3 = 1, which
                        // live_manue's level map treats as unlocked. It is written again on every
                        // pass while the level is complete.
                        PlayerPrefs.SetInt("LockedLevel" + (Application.loadedLevel + 1), 1);
                }
                // Each of these two branches needs exactly one of timeOver and levelcomplet; the
                // kill check below is independent of both.
                if (timeOver && levelcomplet == false)
                {
                        // OnGUI keeps running at timeScale 0, so the dialog buttons still respond
                        // while movement scaled by Time.deltaTime stops.
                        Time.timeScale = 0;
                        ShowDialog(Dialogs.Success);
                }
                if (timeOver == false && levelcomplet == true)
                {
                        Time.timeScale = 0;
                        ShowDialog(Dialogs.Success);
                }
                if (kill)
                {
                        Time.timeScale = 0;
                        ShowDialog(Dialogs.Success);
                }
        }


        public virtual void healthbar()
        {

                // Each 10 points of health picks the next of twelve images, from above 110 down to
                // 10 and below; at 0 the player is killed.
                if (HEALTH > 110)

                {
                        GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(280), GetHeight(40)), h01);

                }

                else

                {
                        if (HEALTH > 100)

                        {

                                GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(280), GetHeight(40)), h02);
                        }

                        else

                        {
                                // Example: HEALTH 95 fails the tests for above 110 and above 100
                                // and passes this one, so h03 is drawn; HEALTH 115 draws h01.
                                if (HEALTH > 90)

                                {


                                        GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(280), GetHeight(40)), h03);

                                }

                                else

                                {
                                        if (HEALTH > 80)

                                        {

                                                GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(280), GetHeight(40)), h04);

                                        }

                                        else

                                        {
                                                if (HEALTH > 70)

                                                {

                                                        GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(280), GetHeight(40)), h05);

                                                }

                                                else

                                                {
                                                        if (HEALTH > 60)

                                                        {

                                                                GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(280), GetHeight(40)), h06);

                                                        }

                                                        else

                                                        {
                                                                if (HEALTH > 50)

                                                                {

                                                                        GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(280), GetHeight(40)), h07);

                                                                }

                                                                else

                                                                {
                                                                        if (HEALTH > 40)

                                                                        {

                                                                                GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(280), GetHeight(40)), h08);

                                                                        }

                                                                        else

                                                                        {
                                                                                if (HEALTH > 30)

                                                                                {

                                                                                        GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(280), GetHeight(40)), h09);

                                                                                }

                                                                                else

                                                                                {
                                                                                        if (HEALTH > 20)

                                                                                        {

                                                                                                GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(280), GetHeight(40)), h10);

                                                                                        }

                                                                                        else

                                                                                        {
                                                                                                if (HEALTH > 10)

                                                                                                {

                                                                                                        GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(280), GetHeight(40)), h11);

                                                                                                }

                                                                                                else

                                                                                                {

                                                                                                        GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(280), GetHeight(40)), h12);
                                                                                                        // HEALTH 5 still draws h12 without killing. Damage
                                                                                                        // comes in steps of 5 from 120, so health lands
                                                                                                        // exactly on 0.
                                                                                                        if (HEALTH <= 0)
                                                                                                                kill = true;
                                                                                                }
                                                                                        }
                                                                                }
                                                                        }
                                                                }
                                                        }
                                                }
                                        }
                                }
                        }

                }


        }

        public virtual void ShowDialog(Dialogs dialog)
        {
                if (dialog == Dialogs.Success)
                {
                        // Rects inside the group are relative to GroupRect's origin, which is 0,0,
                        // so nothing shifts, but drawing is clipped to the scaled 800x480 area.
                        GUI.BeginGroup(GroupRect);
                        // The same frame texture is drawn for time over, target reached and death
                        // alike.
                        GUI.DrawTexture(new Rect(GetWidth(180), GetHeight(40), GetWidth(440), GetHeight(334)), levelfailedtxture);

                        if (GUI.Button(new Rect(GetWidth(330), GetHeight(150), GetWidth(200), GetHeight(54)), string.Empty, RestartButtonStyle))
                        {
                                // Reloading the current scene runs Start again, which resets the
                                // static score, health and flags.
                                Application.LoadLevel(Application.loadedLevelName);
                                Time.timeScale = 1;

                        }
                        if (GUI.Button(new Rect(GetWidth(280), GetHeight(250), GetWidth(200), GetHeight(54)), string.Empty, LevelsButtonStyle))
                        {
                                // Loads build index 0 and restores normal time.
                                Application.LoadLevel(0);
                                Time.timeScale = 1;
                        }
                        GUI.EndGroup();
                }
        }

        public virtual int GetHeight(float value)
        {
                // Converts a y value in 480-high design units to pixels. On a 960-high screen,
                // GetHeight(40) gives 40*100/480 = 8.33 percent, then 960*8.33/100 = 80 after
                // truncation.
                float h = (value * 100) / 480;
                return (int)(Screen.height * h / 100);
        }
        public virtual int GetWidth(float value)
        {
                // Same for x against an 800-wide design. On a 1280-wide screen, GetWidth(280)
                // gives 35 percent, which is 448 pixels.
                float w = (value * 100) / 800;
                return (int)(Screen.width * w / 100);
        }
}
