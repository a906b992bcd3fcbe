/// <summary>
/// A dialog whose isOpenDlg reports whether its own object is active.
/// </summary>
public class UIQuitDlg : UIDlgActiveBase
{
    public bool isOpenDlg { get { return isOpen; } }
}
