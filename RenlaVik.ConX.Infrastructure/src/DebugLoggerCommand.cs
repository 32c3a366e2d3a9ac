/*
 * Prism command that logs its parameter's text at debug level, doing nothing when no logger is
 * available.
 */
using Prism.Commands;

namespace RenlaVik.ConX.Infrastructure
{
  public class DebugLoggerCommand : DelegateCommand<object>
  {
    public DebugLoggerCommand() : base(AddToLog)
    {
    }

    private static void AddToLog(object obj)
    {
      ApplicationLogger.Query()?.Debug(obj?.ToString());
    }
  }
}
