/*
 * Shop slot whose Open and Close only defer to the UISlot base, so it behaves like its base class.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIShopSlot : UISlot
{
    public override void Open()
    {
        base.Open();
    }

    //----------------------------------------------------------------
    public override void Close()
    {
        base.Close();
    }
}
