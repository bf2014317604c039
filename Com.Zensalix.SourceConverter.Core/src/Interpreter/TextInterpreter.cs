/*
 * Runs source text through a character-by-character state machine and hands the collected tokens
 * to a subclass. Each character goes to the current state. A state names its successor through
 * StateChanged, which becomes current, and reports finished tokens through ResultCompleted, which
 * are appended to Tokens. With no current state, the factory builds one from the character.
 * Progress is kept in instance fields, so one instance runs one interpretation at a time.
 */
using Com.Zensalix.SourceConverter.Core.State;
using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token;
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter
{
	public abstract class TextInterpreter<T> : IInterpreter<T>
	{
        private Encoding m_encoding	            = Encoding.Default;
		private IList<TextToken> m_tokens       = new List<TextToken>(1000);
		private TextState m_currentState;
		private ITextStateFactory m_stateFactory;
		private int m_tabToSpace                = 4;

		public virtual Encoding Encoding
		{
			get
			{
				return m_encoding;
			}
			set
			{
				m_encoding = value;
			}
		}

        public abstract string Name
        {
            get;
        }

		protected virtual TextState CurrentState
		{
			get
			{
				return m_currentState;
			}

			set
			{
				// Only the current state is subscribed and holds the factory, so events from a
				// state that has been left no longer reach the interpreter.
				if (m_currentState != null)
				{
					m_currentState.StateChanged -= OnStateChanged;
					m_currentState.ResultCompleted -= OnStateResultCompleted;
					m_currentState.StateFactory = null;
				}

				m_currentState = value;

				if (m_currentState != null)
				{
					m_currentState.StateChanged += OnStateChanged;
					m_currentState.ResultCompleted += OnStateResultCompleted;
					m_currentState.StateFactory = StateFactory;
				}
			}
		}

		protected virtual IList<TextToken> Tokens
		{
			get
			{
				return m_tokens;
			}

			set
			{
				m_tokens = value;
			}
		}

		public virtual ITextStateFactory StateFactory
		{
			get
			{
				return m_stateFactory;
			}
			set
			{
				m_stateFactory = value;
			}
		}

		public virtual int TabToSpace
		{
			get
			{
				return m_tabToSpace;
			}
			set
			{
				m_tabToSpace = value;
			}
		}
		
		public virtual T Interpret(Stream s)
		{                                                    
            StringBuilder builder = new StringBuilder();

            // ReadLine ends lines at "\r\n", "\n" or "\r", so every line break becomes
            // Environment.NewLine, and one is added after the last line; an empty stream gives
            // empty text. Disposing the reader also closes the stream.
            using (StreamReader reader = new StreamReader(s, Encoding))
            {
				string line = reader.ReadLine();
				while (line != null)
				{
					builder.Append(line);
					builder.Append(Environment.NewLine);

					line = reader.ReadLine();
				}
			}
			return Interpret(builder.ToString());
		}

        public virtual T Interpret(string data)
        {
            if (StateFactory == null)
            {
                throw new InvalidOperationException("StateFactory is null.");
            }

			// A negative TabToSpace leaves tabs for the state factory; zero removes them.
			int spaceCount = TabToSpace;                            
			if (spaceCount >= 0)
			{
				data = ConvertTabToSpace(data, spaceCount);
			}

			// 初期化処理
			CurrentState = null;
			// The same list is cleared and refilled on every call and passed as is to
			// GetResultFromTokens.
			Tokens.Clear();

			foreach (char c in data)
			{
				if (CurrentState == null)
				{
					CurrentState = StateFactory.CreateState(c, null, null);
				}
				else
				{
					CurrentState.Read(c);
				}
			}

			// No following character ended the last state, so its result is collected here; empty
			// input leaves no state and no token.
			if (CurrentState != null)
			{
				Tokens.Add(CurrentState.Result);
			}

			return GetResultFromTokens(Tokens);
		}

		public static string ConvertTabToSpace(string data, int spaceCount)
		{
			// Example: spaceCount 4 turns "\tx" into "    x"; each tab becomes the same number of
			// spaces, whatever its column.
			StringBuilder builder = new StringBuilder();
			for (int i = 0; i < spaceCount; i++)
			{
				builder.Append(" ");
			}

			return data.Replace("\t", builder.ToString());
		}

		protected abstract T GetResultFromTokens(IList<TextToken> tokens);

		protected virtual void OnStateChanged(object sender, StateChangedEventArgs<IState<TextToken>, TextToken> e)
		{
            CurrentState = (TextState)e.NextState;
		}

		protected virtual void OnStateResultCompleted(object sender, ResultCompletedEventArgs<TextToken> e)
		{
            TextToken result = e.Result;

            if (result != null)
            {
                Tokens.Add(result);
            }
		}
	}
}
