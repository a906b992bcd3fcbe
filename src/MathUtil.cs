using System.Globalization;

public class MathUtil
{
    // The number with thousands separators: 1234567 -> 1,234,567.
    public static string GetlongGoldString(long _gold)
    {
        return _gold.ToString("N0", CultureInfo.InvariantCulture);
    }
}
