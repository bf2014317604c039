/*
 * Sorts words from XML text into keywords and plain text. A word in the fixed XML list or in the
 * per-instance OptionKeyWords yields a KeyWordToken, a word in TypeKeyWords yields a
 * TypeKeyWordToken, and anything else yields a NormalTextToken, so CreateToken never returns null.
 */
using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token;
using System;
using System.Collections;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Xml
{   
	public class XmlKeyWordTokenFactory : IKeyWordTokenFactory
	{
		/// <summary>
		/// These lists are static and mutable, so entries added to them apply to every instance.
		/// </summary>
		public static readonly ArrayList XmlKeyWords;
		public static readonly ArrayList TypeKeyWords;

		private IList m_optionKeyWords = new ArrayList(0);

		/// <summary>
		/// Must not be null: for a word missing from the static lists, both IsKeyWord and
		/// CreateToken call Contains on it.
		/// </summary>
		public IList OptionKeyWords
		{
			get
			{
				return m_optionKeyWords;
			}

			set
			{
				m_optionKeyWords = value;
			}
		}

		static XmlKeyWordTokenFactory()
		{
			XmlKeyWords = new ArrayList(0);
			TypeKeyWords = new ArrayList(0);

			XmlKeyWords.AddRange(new string[] 
									{
										"version",
										"encoding",
                                        "standalone",
                                        "xml",
									});

			TypeKeyWords.AddRange(new string[] 
									{
									});
		} 
		
		#region IKeyWordTokenFactory メンバ

		public virtual bool IsKeyWord(string str)
		{
			// ArrayList.Contains compares with Equals, so matching is case-sensitive: "Version" is
			// not a keyword.
			return XmlKeyWords.Contains(str) || TypeKeyWords.Contains(str) || OptionKeyWords.Contains(str);
		}

		public virtual TextToken CreateToken(string word)
		{                                                   
			TextToken token = null;
			if (XmlKeyWords.Contains(word))
			{
				token = new Com.Zensalix.SourceConverter.Core.Token.Text.KeyWordToken(word);			
			}
			else if (TypeKeyWords.Contains(word))
			{
				token = new Com.Zensalix.SourceConverter.Core.Token.Text.TypeKeyWordToken(word);
			}
            else if (OptionKeyWords.Contains(word))
            {
                token = new Token.Text.KeyWordToken(word);
            }

			if (token == null)
			{                   
				token = new Com.Zensalix.SourceConverter.Core.Token.Text.NormalTextToken(word);
			}

			return token;
		}    

		#endregion
	}
}
