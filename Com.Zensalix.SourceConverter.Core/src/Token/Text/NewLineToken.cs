/*
 * A single shared token whose text is Environment.NewLine; the private constructor allows only
 * Instance.
 */
using System;

namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
	public class NewLineToken : NormalTextToken
	{
		private NewLineToken() : base(Environment.NewLine) 
		{
		}
		
		public static readonly NewLineToken Instance = new NewLineToken();
	}
}
