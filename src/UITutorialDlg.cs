/// <summary>
/// A dialog that only opens and closes by activating its object.
/// </summary>
public class UITutorialDlg : UIDlgActiveBase
{
}
