/*
 * Media engine startup HRESULTs: nine consecutive codes ending at -2147220983, then
 * FullLocalModeIsNotAllowed set explicitly to -2147220976, which skips six values.
 */
namespace MediaEngineLib
{
	public enum DVIMediaEngineHRESULT
	{
		DVIMEHR_AlreadyInitialized = -2147220991,
		DVIMEHR_AnotherProcessIsUsingTheSameProfile,
		DVIMEHR_CannotCreateTempFolder,
		DVIMEHR_CannotCreateProfileFolder,
		DVIMEHR_LackOfDiskSpace,
		DVIMEHR_CannotValidateLicense,
		DVIMEHR_RemoteModeIsNotAllowed,
		DVIMEHR_LocalModeIsNotAllowed,
		DVIMEHR_FallbackModeIsNotAllowed,
		DVIMEHR_FullLocalModeIsNotAllowed = -2147220976
	}
}
