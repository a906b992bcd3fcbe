/*
 * Shows one item's icon and name from the item table. Clicking closes the popup, and closing
 * destroys any attached userEntity and fires closeEvent once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIResultItemPopupDlg : UIDlgActiveBase
{
    public Button btnClick;

    public Text textName;
    public Image image;

    public GameObject attachParent;

    public UserEntity		userEntity;
    public UnityAction      closeEvent;


    //----------------------------------------------------------------
    protected override void AwakeLogic()
    {
        base.AwakeLogic();

        if (null != btnClick)
            btnClick.onClick.AddListener(OnClickEvent);
    }

    //----------------------------------------------------------------
    public override void Close()
    {
        base.Close();

        if (null != userEntity)
            Destroy(userEntity);

        if (null != closeEvent)
            closeEvent();
        // Clearing the callback after firing it makes it run once per assignment, even if Close is
        // called again.
        closeEvent = null;
    }

	public void SetItem(int _index)
	{
		// An unknown index returns early and leaves the previous icon and name in place.
		ItemRecord _rec =XcSingleton<TableMgr>.Instance.itemTable.GetRecord(_index);
		if(null==_rec)
			return ;

		if(null!=image)
			image.sprite= ResUtil.LoadSprite(_rec.iconImg);
		textName.text = _rec.GetName();
	}

    //----------------------------------------------------------------
    private void OnClickEvent()
    {
        Close();
    }
}
