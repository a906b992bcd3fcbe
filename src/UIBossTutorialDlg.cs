/// <summary>
/// A dialog that only opens and closes by activating its object.
/// </summary>
public class UIBossTutorialDlg : UIDlgActiveBase
{
}
