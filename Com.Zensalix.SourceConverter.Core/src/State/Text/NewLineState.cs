namespace Com.Zensalix.SourceConverter.Core.State.Text
{
	/// <summary>
	/// Ends after one character, so "\r\n" becomes two tokens.
	/// </summary>
	public class NewLineState : NormalTextState
	{
		public NewLineState(string text) : base(text)
		{
		}
		
		protected override bool IsKeepState(string str)
		{
			return false;
		}

		protected override void ChangeOtherState(string str, bool letResult)
		{                  
			if (letResult)
			{
				OnResultCompleted(Result);
			}

            // The "\n" of a "\r\n" pair belongs to this line break; the factory's default state
            // follows, and for SqlStateFactory that is null, so the interpreter starts again from
            // the next character.
            if (str == "\n" && Builder.ToString() == "\r")
            {
                OnStateChanged(StateFactory.CreateDefaultState());
            }
            else
			{
				OnStateChanged(StateFactory.CreateState(str[0], null, this));
			}
		}
	}
}
