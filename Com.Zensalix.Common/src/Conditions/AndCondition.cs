/*
 * Joins two conditions into one that holds only when both hold.
 */
namespace Com.Zensalix.Common.Conditions
{
    public class AndCondition : ConditionOperator
    {
        public AndCondition(VersatileCondition l, VersatileCondition r)
            : base(l, r)
        {
        }

        public override bool Eval(object arg)
        {
            // && skips the right condition whenever the left returns false.
            return LeftCondition.Eval(arg) && RightCondition.Eval(arg);
        }
    }
}
