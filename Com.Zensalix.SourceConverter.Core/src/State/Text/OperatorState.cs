/*
 * Groups operator characters into tokens by checking each new character against the one before it.
 */
using System;

namespace Com.Zensalix.SourceConverter.Core.State.Text
{
	public class OperatorState : NormalTextState                
	{
		private string m_lastString = string.Empty;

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

		public OperatorState(string text)
			: base(text)
		{
			LastString = text;
		}

		protected override bool IsKeepState(string str)
		{
			// Only the last character is remembered, so a run grows as long as each adjacent pair
			// is listed: "<<=" stays one token through "<<" then "<=", and "===" stays one token
			// through "==" twice.
			string operatorString = LastString + str;
            string token = Builder.ToString() + str;

            bool result = true;
			LastString = str;

            result = Array.IndexOf(OperatorStrings, operatorString) >= 0;

            if(!result)
            {
                IsProvideResultOnStateChanged = token != "//" && token != "/*";
            }

			return result;
		}

		public static readonly char[] OperatorChars = 
		{
			'=', 
			';',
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
            '>'

		};

		public static readonly string[] OperatorStrings = 
		{
            "&&",
            "||",
            "<<",
            ">>",
		    "==",
		    "<=",
		    ">=",
		};

		public static bool IsStateTrigger(char c)
		{
			return Array.IndexOf(OperatorChars, c) >= 0;
		}
	}
}
