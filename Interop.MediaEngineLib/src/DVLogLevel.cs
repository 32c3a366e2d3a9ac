/*
 * Log levels numbered in order from Fatal=0 through Trace=7.
 */
namespace MediaEngineLib
{
	public enum DVLogLevel
	{
		DVLL_Fatal,
		DVLL_Critical,
		DVLL_Error,
		DVLL_Warn,
		DVLL_Notice,
		DVLL_Info,
		DVLL_Debug,
		DVLL_Trace
	}
}
