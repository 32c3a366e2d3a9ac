/*
 * Declares the creatable licensing class, several engine enums, and COM interfaces for text
 * history and text messages. The licensing class starts a trial or activates, deactivates or
 * unlocks a license through string arguments. It then reports Status, ReasonCode and DaysLeft,
 * typed by the two license enums declared here. The resolution-constraint enums are bit sets,
 * while the status and reason enums are sequential values starting at zero.
 */
namespace MediaEngineLib
{
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;

	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("061EEB63-D07D-4C55-ACBF-8DF0BF4B4619")]
	public class LicensingClass : ILicensing, Licensing, IValidationErrors
	{
		[DispId(6)]
		public virtual extern void StartTrialPeriod();
		[DispId(7)]
		public virtual extern void ActivateLicense([In, MarshalAs(UnmanagedType.BStr)] string Key);
		[DispId(8)]
		public virtual extern void DeactivateLicense([In, MarshalAs(UnmanagedType.BStr)] string Key);
		[DispId(9)]
		public virtual extern void UnlockLicense([In, MarshalAs(UnmanagedType.BStr)] string unlockingCode);
		[DispId(10)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string ComputerID();
		[DispId(11)]
		public virtual extern void SetProxy([In, MarshalAs(UnmanagedType.BStr)] string host, [In] int port);
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
		public virtual extern int DaysLeft { get; }
		/// <summary>
		/// Both properties return enums numbered from zero in declaration order, so MELR_OK = 0 and
		/// MEL_LICENSING_FAILURE = 6.
		/// </summary>
		public virtual extern MELicenseReasonCode ReasonCode { get; }
		public virtual extern MELicenseStatus Status { get; }
	}
	
	/// <summary>
	/// The implicit values run from MEARS_GoodReception = 0 to MEARS_Interference = 5, and interop
	/// requires them to match the native numbering.
	/// </summary>
	public enum MEAudioReceptionStatus
	{
		MEARS_GoodReception,
		MEARS_NoAudioSession,
		MEARS_AudioCodecMismatch,
		MEARS_IncomingPacketsBlocked,
		MEARS_HighPacketLoss,
		MEARS_Interference,
	}
	
	/// <summary>
	/// The values are sequential from MELR_OK = 0 to MELR_Error = 16. Inserting or reordering a
	/// member would shift every later value away from the native number.
	/// </summary>
	public enum MELicenseReasonCode
	{
		MELR_OK,
		MELR_TrialPeriodExpired,
		MELR_InvalidLicense,
		MELR_InvalidCode,
		MELR_InvalidKey,
		MELR_KeyIsAlreadyUsed,
		MELR_LicenseAlreadyReturned,
		MELR_InternetConnectionProblem,
		MELR_DllError,
		MELR_ServiceError,
		MELR_TrialStartFailure,
		MELR_TrialNotAvailable,
		MELR_DeactivationFailure,
		MELR_RegInfoSendingError,
		MELR_RemoteDekstopModeUnavailable,
		MELR_EnvironmentNotAllowed,
		MELR_Error
	}
	
	public enum MELicenseStatus
	{
		MEL_VALID_PERMANENT_LICENSE,
		MEL_VALID_TIMED_LICENSE,
		MEL_VALID_TRIAL_PERIOD,
		MEL_EXPIRED_TIMED_LICENSE,
		MEL_EXPIRED_TRIAL_PERIOD,
		MEL_MISSING_OR_INVALID_LICENSE,
		MEL_LICENSING_FAILURE
	}
	
	/// <summary>
	/// This is a flag set, so a value of 3 means both bandwidth and codec. ME_RXRES_Mask = 7 is the
	/// OR of the three flags.
	/// </summary>
	public enum MERxResolutionConstraint
	{
		ME_RXRES_None = 0,
		ME_RXRES_Bandwidth = 1,
		ME_RXRES_Codec = 2,
		ME_RXRES_CPUSpeed = 4,
		ME_RXRES_Mask = 7,
	}
	
	/// <summary>
	/// The five flags run from 1 to 0x10, and ME_TXRES_Mask = 0x1f is their OR. For example, camera
	/// plus CPU speed is 1 | 8 = 9.
	/// </summary>
	public enum METxResolutionConstraint
	{
		ME_TXRES_None = 0,
		ME_TXRES_Camera = 1,
		ME_TXRES_Bandwidth = 2,
		ME_TXRES_Codec = 4,
		ME_TXRES_CPUSpeed = 8,
		ME_TXRES_RemoteCapability = 0x10,
		ME_TXRES_Mask = 0x1f,
	}

	[ComImport]
	[TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable))]
	[Guid("BACCDC88-FC3F-4145-9351-EA5A7F49BD01")]
	public interface ITextHistory
	{
		/// <summary>
		/// The outcome comes back as a DVTextHistoryError value, while a failing HRESULT still
		/// surfaces as a COMException.
		/// </summary>
		[DispId(1)]
		DVTextHistoryError Save();
	}

	[ComImport]
	[Guid("9CDBBE9F-20CF-4EFD-B685-D6451BC94D54")]
	[TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable))]
	public interface ITextManager
	{
		/// <summary>
		/// SendMsg returns an int, and the other four members take an int messageId. Author, time
		/// and text all come back as BSTR strings, so the caller must parse the time itself.
		/// </summary>
		[DispId(1)]
		int SendMsg([In, MarshalAs(UnmanagedType.BStr)] string text);
		[DispId(2)]
		void EditMsg([In] int messageId, [In, MarshalAs(UnmanagedType.BStr)] string newText);
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetMsgAuthor([In] int messageId);
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetMsgTime([In] int messageId);
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetMsgText([In] int messageId);
	}
}
