using Com.Zensalix.SourceConverter.Core.Interpreter.CSharp;
using Com.Zensalix.SourceConverter.Core.Interpreter.Java;
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.CPP
{
    /// <summary>
    /// C and C++: the Java rules with C/C++ keywords, '#' starting a preprocessor line and '@' as
    /// plain text.
    /// </summary>
    public class CPPStateFactory : JavaStateFactory
    {
        public CPPStateFactory()
        {
            TokenGenerator = new JavaTextTokenGenerator { TokenFactory = new CPPKeyWordTokenFactory() };
        }

        protected override TextState CreateState(char c)
        {
            switch (c)
            {
                case '#':
                    return new PreprocessorState(c.ToString());
                case '@':
                    return new OtherState(c.ToString());
                default:
                    return base.CreateState(c);
            }
        }
    }
}
