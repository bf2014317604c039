using System.IO;

namespace Com.Zensalix.SourceConverter.Core.Interpreter
{
	/// <summary>
	/// Converts source text into a result of type T.
	/// </summary>
	public interface IInterpreter<T>
	{
		string Name { get; }

		T Interpret(string data);

		T Interpret(Stream s);
	}
}
