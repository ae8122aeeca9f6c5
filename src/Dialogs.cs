/// <summary>
/// The dialogs that gui_script.ShowDialog can show.
/// </summary>
public enum Dialogs
{
        Success
}
