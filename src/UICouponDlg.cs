using CodeStage.AntiCheat.ObscuredTypes;

public class UICouponDlg : UIDlgActiveBase
{
    // Whether a coupon was used, as saved.
    public static bool IsUseCoupon()
    {
        return ObscuredPrefs.GetBool("use_coupon", false);
    }
}
