using Com.Zensalix.SourceConverter.Core.State;
using Com.Zensalix.SourceConverter.Core.Token;

namespace Com.Zensalix.SourceConverter.Core.State.Text
{
	public class MultiLineCommentState : NormalTextState
	{
		private bool m_endFlag;
		private string m_lastString = string.Empty;

		protected bool EndFlag
		{
			get
			{
				return m_endFlag;
			}

			set
			{
				m_endFlag = value;
			}
		}

		protected string LastString
		{
			get
			{
				return m_lastString;
			}

			set
			{
				m_lastString = value;
			}
		}

		public MultiLineCommentState(string text)
			: base(text)
		{
		}

		public override void Read(string str)
		{
			if (EndFlag)
			{
				ChangeOtherState(str);
                return;
			}

			if (str == "\"")
			{
				ChangeCommentDoubleQuotationState(str);
				return;
			}

			EndFlag = LastString + str == "*/";

			Builder.Append(str);

			LastString = str;
		}

		protected virtual void ChangeCommentDoubleQuotationState(string str)
		{
            OnStateChanged(new CommentDoubleQuotationState(this, str));
		}

        protected class CommentDoubleQuotationState : DoubleQuotationState
        {
            private MultiLineCommentState m_parentState;

            public MultiLineCommentState ParentState
            {
                get
                {
                    return m_parentState;
                }
            }

            public CommentDoubleQuotationState(MultiLineCommentState parentState, string text)
                : base(text)
            {
                m_parentState = parentState;
            }

            /// <summary>
            /// At the end of the text: the enclosing comment's token, holding the comment's text
            /// followed by the quoted text.
            /// </summary>
            public override TextToken Result
            {
                get
                {
                    return ParentState.TextTokenGenerator.CreateToken(ParentState, ParentState.Builder.ToString() + Builder.ToString());
                }
            }

            protected override void ChangeOtherState(string str, bool letResult)
            {
                // The parent must become current first, so that state changes it raises while
                // reading str reach the interpreter. The letResult argument is ignored, so the
                // quoted text gives no token of its own.
                OnStateChanged(ParentState);
                ParentState.Builder.Append(Builder.ToString());
                ParentState.Read(str);
            }
        }
	}
}
