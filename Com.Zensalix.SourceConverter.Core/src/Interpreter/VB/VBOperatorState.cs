/*
 * Groups VB operator characters. A run continues only while each adjacent pair is a listed VB
 * compound assignment, and the trigger list adds '\\' and drops ';' compared with OperatorState.
 */
using System;
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.VB
{
	public class VBOperatorState : OperatorState
	{
		public VBOperatorState(string text) : base(text)
		{
		}

		protected override bool IsKeepState(string str)
		{
			string operatorString = LastString + str;
            
			// Only the previous character is kept, so the check is pairwise: "&=" continues the
			// run, while "==" does not, since it is not listed here.
			LastString = str;

			return Array.IndexOf(OperatorStrings, operatorString) >= 0;
		}

		public new static readonly char[] OperatorChars = 
		{
			'=', 
            '[',
            ']',
            '(',
            ')',
			'+',
			'-',
			'/',
			'*',
            '%',
            '!',
		 	'&',
            '|',
			'^',
            '~',
            '?',
            '<',
            '>',
			'\\',
		};

        public new static readonly string[] OperatorStrings = 
		{
			"&=",
			"*=",
			"/=",
			@"\=",
			"^=",
			"+=",
			"-=",
		};

		public new static bool IsStateTrigger(char c)
		{
			return Array.IndexOf(OperatorChars, c) >= 0;
		}
	}
}
