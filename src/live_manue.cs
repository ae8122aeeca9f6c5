/*
 * Main menu driven by OnGUI, which draws one screen per pass in priority order: the quit dialog,
 * help, the level map or the main buttons. The choice follows the Isdialog, helpdialog and
 * levelshow flags. Buttons and Update's key handling set and clear those flags: E closes the level
 * map or toggles the quit dialog, and A closes help. The level map shows six buttons for build
 * indices 2 to 7, each locked unless PlayerPrefs holds a nonzero LockedLevel value for it, which
 * gui_script writes when a level is completed. IsSound is static so level scripts can read the
 * player's sound choice.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class live_manue
        : MonoBehaviour
{
        public GUIStyle playStyle;
        public GUIStyle moreStyle;
        public GUIStyle shareStyle;
        public GUIStyle soundon;
        public GUIStyle soundoff;
        public GUIStyle backStyle;
        public Texture2D title;
        public Texture2D banho;
        public Texture2D aboutUs;
        public Texture2D dialogframe;
        public GUIStyle yes;
        public GUIStyle no;
        public GUIStyle help;
        public Rect playPos;
        public static bool isMenuAds = true;
        /// <summary>
        /// Static, so the choice survives scene loads and Loinscript.audioplay can read it; only
        /// the sound button here changes it.
        /// </summary>
        public static bool IsSound = true;
        /// <summary>
        /// OnGUI checks Isdialog (quit dialog) first, then helpdialog (help), then levelshow (level
        /// map), so a higher flag hides the screens below it.
        /// </summary>
        public bool Isdialog;
        public bool helpdialog;
        public bool levelshow;
        public Rect morePos;
        public Rect sharePos;
        public Rect titlePos;
        public Rect banhoPos;
        public Rect helpose;
        public Rect soundpos;
        public Rect aboutCPos;
        public Rect backPos;
        public GameObject canvas;
        public Rect levelFramePos;
        public Rect backPos1;
        /// <summary>
        /// Set when an unlocked level button is clicked; while it stays set, MapMenu starts Load on
        /// every pass.
        /// </summary>
        private bool isLoadingLevel;
        public GUIStyle buttonStyle;
        public GUIStyle backStyle1;
        public GUIStyle level1Texture;
        public GUIStyle level2Texture;
        public GUIStyle level3Texture;
        public GUIStyle level4Texture;
        public GUIStyle level5Texture;
        public GUIStyle level6Texture;
        public Texture2D levelFrame;
        public Texture LevelLockedTexture;


        public virtual void Start()
        {
                // All textures and rects are set once in Start from the screen size at that
                // moment, so later resolution changes are not followed.
                playStyle.normal.background = Resources.Load("MainMenu/menu_Play_N") as Texture2D;

                title = Resources.Load("MainMenu/Title") as Texture2D;
                banho = Resources.Load("MainMenu/Title") as Texture2D;
                dialogframe = Resources.Load("dialog_frame") as Texture2D;
                aboutUs = Resources.Load("Help") as Texture2D;
                yes.normal.background = Resources.Load("Yes_OFF") as Texture2D;
                no.normal.background = Resources.Load("No_OFF") as Texture2D;
                shareStyle.normal.background = Resources.Load("MainMenu/share") as Texture2D;
                moreStyle.normal.background = Resources.Load("MainMenu/more-games_on") as Texture2D;
                soundon.normal.background = Resources.Load("MainMenu/music_on") as Texture2D;
                soundoff.normal.background = Resources.Load("MainMenu/music_off") as Texture2D;
                help.normal.background = Resources.Load("MainMenu/menu_Help_N") as Texture2D;
                backStyle.normal.background = Resources.Load("back") as Texture2D;

                // Rects are given in 800x480 design units and scaled to the screen.
                playPos = new Rect(GetWidth(300), GetHeight(300), GetWidth(145), GetHeight(48));
                morePos = new Rect(GetWidth(300), GetHeight(231), GetWidth(200), GetHeight(50));

                titlePos = new Rect(GetWidth(20), GetHeight(15), GetWidth(300), GetHeight(200));
                banhoPos = new Rect(GetWidth(300), GetHeight(300), GetWidth(300), GetHeight(200));
                helpose = new Rect(GetWidth(300), GetHeight(292), GetWidth(200), GetHeight(50));

                sharePos = new Rect(GetWidth(300), GetHeight(353), GetWidth(200), GetHeight(50));
                soundpos = new Rect(GetWidth(10), GetHeight(15), GetWidth(60), GetHeight(60));

                aboutCPos = new Rect(0, 0, GetWidth(800), GetHeight(480));
                backPos = new Rect(GetWidth(580), GetHeight(5), GetWidth(104), GetHeight(40));


                levelFramePos = new Rect(GetWidth(80), GetHeight(40), GetWidth(670), GetHeight(400));
                backPos1 = new Rect(GetWidth(560), GetHeight(360), GetWidth(154), GetHeight(50));
                LevelLockedTexture = Resources.Load("LevelsMenu/lock") as Texture;
                levelFrame = Resources.Load("LevelsMenu/level screen") as Texture2D;
                backStyle1.normal.background = Resources.Load("back") as Texture2D;
                level1Texture.normal.background = Resources.Load("LevelsMenu/Level 1") as Texture2D;
                level2Texture.normal.background = Resources.Load("LevelsMenu/Level 2") as Texture2D;
                level3Texture.normal.background = Resources.Load("LevelsMenu/Level 3") as Texture2D;
                level4Texture.normal.background = Resources.Load("LevelsMenu/Level 4") as Texture2D;
                level5Texture.normal.background = Resources.Load("LevelsMenu/Level 5") as Texture2D;
                level6Texture.normal.background = Resources.Load("LevelsMenu/Level 6") as Texture2D;

                // Forces the first map button, build index 2, to be playable; Save writes the
                // preferences to storage.
                PlayerPrefs.SetInt("LockedLevel2", 1);
                PlayerPrefs.Save();

        }

        public virtual void Update()
        {
                // A can only close help, not open it.
                if (Input.GetKeyDown(KeyCode.A) && helpdialog)
                {
                        helpdialog = !helpdialog;
                }
                else
                {
                        // Trace: E with help open and neither the map nor the dialog shown reaches
                        // the last branch and sets Isdialog. OnGUI then shows the quit dialog
                        // instead of help, because Isdialog is checked first.
                        if (Input.GetKeyDown(KeyCode.E) && levelshow)
                        {
                                levelshow = !levelshow;
                        }
                        else
                        {
                                if (Input.GetKeyDown(KeyCode.E) && Isdialog)
                                {
                                        Isdialog = !Isdialog;
                                }
                                else
                                {
                                        if (Input.GetKeyDown(KeyCode.E))
                                        {
                                                Isdialog = true;
                                        }
                                }
                        }
                }
        }

        public virtual void OnGUI()
        {
                if (Isdialog)
                {
                        quitdialog();
                }
                else
                {
                        if (helpdialog)
                        {
                                showAboutWindow();
                        }
                        else
                        {
                                if (levelshow)
                                {
                                        MapMenu();
                                }
                                else
                                {
                                        showgui();
                                }
                        }
                }
        }

        public virtual void showgui()
        {

                if (GUI.Button(playPos, string.Empty, playStyle))
                {
                        levelshow = true;
                }
                if (GUI.Button(helpose, string.Empty, help))
                {
                        helpdialog = true;
                }
                // The state test comes before GUI.Button and && short-circuits, so the sound-on
                // button is drawn only while sound is on. Clicking it mutes this object's
                // AudioSource.
                if (IsSound && GUI.Button(soundpos, string.Empty, soundon))
                {
                        IsSound = false;
                        GetComponent<AudioSource>().mute = true;
                }
                // Drawn only while sound is off; clicking it unmutes the source and sets IsSound
                // again.
                if (!IsSound && GUI.Button(soundpos, string.Empty, soundoff))
                {
                        IsSound = true;
                        GetComponent<AudioSource>().mute = false;
                }
        }

        public virtual void quitdialog()
        {
                GUI.DrawTexture(new Rect(GetWidth(120), GetHeight(50), GetWidth(550), GetHeight(350)), dialogframe);
                // Yes quits the application; No only clears Isdialog, so the next pass falls
                // through to the other screens.
                if (GUI.Button(new Rect(GetWidth(190), GetHeight(280), GetWidth(120), GetHeight(40)), string.Empty, yes))
                {

                        Application.Quit();
                }
                if (GUI.Button(new Rect(GetWidth(450), GetHeight(280), GetWidth(120), GetHeight(40)), string.Empty, no))
                {
                        Isdialog = false;
                }
        }

        /// <summary>
        /// Same scaling as gui_script's GetHeight: on a 960-high screen, GetHeight(40) returns 80.
        /// </summary>
        public virtual int GetHeight(float value)
        {
                float h = (value * 100) / 480;
                return (int)(Screen.height * h / 100);
        }
        public virtual int GetWidth(float value)
        {
                float w = (value * 100) / 800;
                return (int)(Screen.width * w / 100);
        }



        public virtual void MapMenu()
        {
                GUI.DrawTexture(levelFramePos, levelFrame);
                if (GUI.Button(backPos1, string.Empty, backStyle1))
                {
                        levelshow = false;
                }
                // Runs before the buttons, so a click sets the flag and Load starts on the next
                // pass.
                if (isLoadingLevel)
                {
                        StartCoroutine(Load());
                }
                // The first argument is a build index, not the number on the button:
                // level1Texture's button loads scene 2.
                createLevelItem(2, GetWidth(180), GetHeight(150), GetWidth(90), GetHeight(90), level1Texture);
                createLevelItem(3, GetWidth(340), GetHeight(150), GetWidth(90), GetHeight(90), level2Texture);
                createLevelItem(4, GetWidth(510), GetHeight(150), GetWidth(90), GetHeight(90), level3Texture);
                createLevelItem(5, GetWidth(180), GetHeight(250), GetWidth(90), GetHeight(90), level4Texture);
                createLevelItem(6, GetWidth(340), GetHeight(250), GetWidth(90), GetHeight(90), level5Texture);
                createLevelItem(7, GetWidth(510), GetHeight(250), GetWidth(90), GetHeight(90), level6Texture);



        }

        public virtual void createLevelItem(int level, float x, float y, float w, float h, GUIStyle lvltextur)
        {
                // Each call overwrites levelTOload and reads it back in the same call, so the
                // value loaded is this call's level; after MapMenu it holds 7.
                PlayerPrefs.SetInt("levelTOload", level);
                bool lockedLevel;
                // GetInt returns 0 for a key that was never written, so any level not yet unlocked
                // reads as locked.
                if (PlayerPrefs.GetInt("LockedLevel" + level) == 0)
                        lockedLevel = true;
                else
                        lockedLevel = false;
                Rect lvlButton = new Rect(x, y, w, h);
                // GUI.Button is evaluated first, so a locked tile is still drawn and clickable;
                // !lockedLevel only makes the click do nothing.
                if (GUI.Button(lvlButton, string.Empty, lvltextur) && !lockedLevel)
                {
                        isLoadingLevel = true;
                        Application.LoadLevel(PlayerPrefs.GetInt("levelTOload"));
                }

                if (lockedLevel)
                {
                        buttonStyle.normal.background = LevelLockedTexture as Texture2D;
                        // Draws the lock icon as an empty-handled button, offset 30 by 20 design
                        // units inside the 90x90 tile and sized 28x38.
                        if (GUI.Button(new Rect(x + GetWidth(30), y + GetHeight(20), GetWidth(28), GetHeight(38)), string.Empty, buttonStyle))
                        {
                        }


                }
        }


        public virtual IEnumerator Load()

        {
                // Shows the large mobile activity indicator; the coroutine then yields once and
                // ends without stopping it.
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                yield return new WaitForSeconds(0);
        }

        public virtual void showAboutWindow()
        {
                CrossMarket.Hide();
                // The help texture fills the whole design area; the back button clears helpdialog
                // so the main buttons return on the next pass.
                GUI.DrawTexture(aboutCPos, aboutUs);
                if (GUI.Button(backPos, string.Empty, backStyle))
                {
                        helpdialog = false;
                }
        }

}
