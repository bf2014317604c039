/*
 * Joins two conditions into one that holds when exactly one of them holds for the argument.
 */
namespace Com.Zensalix.Common.Conditions
{
    public class XorCondition : ConditionOperator
    {
        public XorCondition(VersatileCondition l, VersatileCondition r)
            : base(l, r)
        {
        }

        public override bool Eval(object arg)
        {
            // Both conditions are evaluated up front, so neither call is ever skipped.
            bool left = LeftCondition.Eval(arg); bool right = RightCondition.Eval(arg);
            return (left & !right) || (!left & right);
        }
    }
}
