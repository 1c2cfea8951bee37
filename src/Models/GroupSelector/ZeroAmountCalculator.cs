/*
 * Amount calculator whose GetAmount returns 0 for any group uid.
 */
namespace Models.GroupSelector
{
public class ZeroAmountCalculator : IAmountCalculator
{
    public ZeroAmountCalculator()
    {
    }

    public int GetAmount(string groupUid)
    {
        return 0;
    }
}
}
