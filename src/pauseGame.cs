/// <summary>
/// Pause flag read by Loinscript.Start: a zombie that starts while it is set schedules no devalue.
/// </summary>
public class pauseGame
{
        public static bool p;
}
