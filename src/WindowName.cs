/// <summary>
/// Keys for the five windows that WindowManager opens and looks up.
/// </summary>
public enum WindowName
{
    Window_Start,
    Window_Bag,
    Window_Tips,
    Window_Chat,
    Window_Store,
}
