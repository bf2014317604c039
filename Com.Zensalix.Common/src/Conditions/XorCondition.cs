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
            // Both sides always run; true only when exactly one passes.
            bool s1 = LeftCondition.Eval(arg); bool s2 = RightCondition.Eval(arg);
            return (s1 & !s2) || (!s1 & s2);
        }
    }
}
