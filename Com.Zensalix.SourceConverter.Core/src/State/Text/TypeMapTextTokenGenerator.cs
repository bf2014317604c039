/*
 * Turns a finished state into a token by looking up the state's exact runtime type in a map of
 * token constructors. Word states are handed to the keyword factory, which decides between
 * keyword, type keyword and plain text. Any state type without an entry, or any constructor that
 * throws, produces a NormalTextToken. Subclasses add or override entries in their constructors.
 */
using System;
using System.Collections.Generic;
using Com.Zensalix.SourceConverter.Core.Interpreter.CSharp;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    public class TypeMapTextTokenGenerator: ITextTokenGenerator
    {
        protected Dictionary<Type, CreateTextToken> DelegateMap
        {
            get { return m_delegateMap; }
        }

        private readonly Dictionary<Type, CreateTextToken> m_delegateMap =
            new Dictionary<Type, CreateTextToken>();

        private IKeyWordTokenFactory m_tokenFactory;
        /// <summary>
        /// Rejects null because the WordState entry calls through it for every word.
        /// </summary>
        public IKeyWordTokenFactory TokenFactory
        {
            get { return m_tokenFactory; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentException("KeyWordTokenFactory is null.");
                }
                m_tokenFactory = value;
            }
        }

        public TypeMapTextTokenGenerator(IKeyWordTokenFactory keyWordTokenFactory)
        {
            if (keyWordTokenFactory == null)
            {
                throw new ArgumentException("KeyWordTokenFactory is null.");
            }
            TokenFactory = keyWordTokenFactory;
            DelegateMap[typeof(DigitState)] = delegate(string text) { return new DigitToken(text); };
            DelegateMap[typeof(SingleQuotationState)] = delegate(string text) { return new SingleQuotationToken(text); };
            DelegateMap[typeof(DoubleQuotationState)] = delegate(string text) { return new DoubleQuotationToken(text); };
            DelegateMap[typeof(AtmarkedQuotationState)] = delegate(string text) { return new DoubleQuotationToken(text); };
            DelegateMap[typeof(DocumentCommentState)] = delegate(string text) { return new DocumentCommentToken(text); };
            DelegateMap[typeof(SingleLineCommentState)] = delegate(string text) { return new SingleLineCommentToken(text); };
            DelegateMap[typeof(MultiLineCommentState)] = delegate(string text) { return new MultiLineCommentToken(text); };
            DelegateMap[typeof(OperatorState)] = delegate(string text) { return new OperatorToken(text); };
            DelegateMap[typeof(PreprocessorState)] = delegate(string text) { return new PreprocessorToken(text); };
            // Every line break maps to the one shared NewLineToken, so the collected text (CR, LF
            // or CRLF) is not kept.
            DelegateMap[typeof(NewLineState)] = delegate(string text) { return NewLineToken.Instance; };
            DelegateMap[typeof(SpaceState)] = delegate(string text) { return new NormalTextToken(text); };
            DelegateMap[typeof(TabState)] = delegate(string text) { return new NormalTextToken(text); };
            DelegateMap[typeof(OtherState)] = delegate(string text) { return new NormalTextToken(text); };
            // Reads TokenFactory when called, not when registered, so replacing the factory later
            // affects words tokenised afterwards.
            DelegateMap[typeof(WordState)] = delegate(string text) { return TokenFactory.CreateToken(text); };
            DelegateMap[typeof(DirectiveState)] = delegate(string text) { return new DirectiveToken(text); };
        }

        #region ITextTokenGenerator Members

        /// <summary>
        /// GetType gives the exact type, so derived states are not matched by a base type's entry.
        /// For example, a WordState subclass with no key of its own raises KeyNotFoundException,
        /// which the catch turns into a NormalTextToken. Exceptions from the token constructors are
        /// caught the same way.
        /// </summary>
        public Token.TextToken CreateToken(IState<Token.TextToken> state, string text)
        {
            try
            {
                return DelegateMap[state.GetType()](text);
            }
            catch
            {
                return new NormalTextToken(text);
            }
        }

        #endregion

        protected delegate Token.TextToken CreateTextToken(string text);
    }
}
