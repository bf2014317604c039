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
				OnResultComplented(Result);
			}

            // After "\n" the factory's default state is used; for SqlStateFactory that is null, so
            // the interpreter starts again from the next character.
            if (str == "\n")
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
