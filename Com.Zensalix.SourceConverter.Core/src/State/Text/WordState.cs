/*
 * A run of identifier or keyword characters: it keeps reading until a character from NoWordChars
 * arrives. For example, "foo.bar" ends at '.', giving "foo". IsStateTrigger lets factories test
 * whether a character may start such a run.
 */
using System;

namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    public class WordState : NormalTextState
    {
        public static readonly char[] NoWordChars = new[]
                                                        {
                                                            ' ', '\t', '=', ';', '.', ',', '[', ']', '{', '}', '\r', '\n', '(',
                                                            ')', '+', '-',
                                                            '/', '*', '%', '!', '&', '|', '^', '~', '?', '<', '>', '"',
                                                            '@', ':', '\''
                                                            , '\\'
                                                        };

        public WordState(string text) : base(text)
        {
        }

        /// <summary>
        /// A multi-character input ends the state if any of its characters is a delimiter; none of
        /// it is appended in that case.
        /// </summary>
        protected override bool IsKeepState(string str)
        {
            foreach (char c in str)
            {
                if (Array.IndexOf(NoWordChars, c) >= 0)
                {
                    return false;
                }
            }
            return true;
        }

        public static bool IsStateTrigger(char c)
        {
            return (Array.IndexOf(NoWordChars, c) < 0);
        }
    }
}
