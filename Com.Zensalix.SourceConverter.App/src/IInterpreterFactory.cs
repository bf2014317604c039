using System;
using Com.Zensalix.SourceConverter.Core.Interpreter;

namespace Com.Zensalix.SourceConverter.App
{
  /// <summary>
  /// 名前に紐づけられた <c>IInterpreter</c> を提供する。
  /// </summary>
  public interface IInterpreterFactory
  {
    /// <summary>
    /// リソースを取得する。
    /// </summary>
    IInterpreter<T> GetInterpreter<T>(string name);

    /// <summary>
    /// リソースを取得する。
    /// </summary>
    IInterpreter<T> GetInterpreter<T>(Type t);
  }
}
