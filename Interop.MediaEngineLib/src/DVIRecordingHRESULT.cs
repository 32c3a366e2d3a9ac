/*
 * Recording error HRESULTs: five consecutive codes starting at -2147220991.
 */
namespace MediaEngineLib
{
	public enum DVIRecordingHRESULT
	{
		DVIRHR_InsufficientDiskSpace = -2147220991,
		DVIRHR_PathDoesNotExist,
		DVIRHR_ServiceUnavailable,
		DVIRHR_UnsupportedStorageType,
		DVIRHR_FilesystemError
	}
}
