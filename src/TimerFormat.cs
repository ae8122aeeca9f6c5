using UnityEngine;

/// <summary>
/// Text and size helpers for the level HUD's countdown.
/// </summary>
public class TimerFormat
{
        /// <summary>
        /// Whole seconds as minutes and two-digit seconds: 159 gives "2:39".
        /// </summary>
        public static string FormatTime(int seconds)
        {
                return (seconds / 60) + ":" + (seconds % 60).ToString("00");
        }

        /// <summary>
        /// Scales a font size from the 800-wide design grid to the screen, as GetWidth does.
        /// </summary>
        public static int getFontSize(float size)
        {
                float w = (size * 100) / 800;
                return (int)(Screen.width * w / 100);
        }
}
