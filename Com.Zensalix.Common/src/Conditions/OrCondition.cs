/*
 * Joins two conditions into one that holds when either one holds.
 */
namespace Com.Zensalix.Common.Conditions
{
    public class OrCondition : ConditionOperator
    {
        public OrCondition(VersatileCondition l, VersatileCondition r)
            : base(l, r)
        {
        }

        public override bool Eval(object arg)
        {
            // || skips the right condition once the left returns true.
            return LeftCondition.Eval(arg) || RightCondition.Eval(arg);
        }
    }
}
