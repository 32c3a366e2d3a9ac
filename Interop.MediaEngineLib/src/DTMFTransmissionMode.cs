/*
 * DTMF sending modes: Automatic is 0 and InBandOnly is 1.
 */
namespace MediaEngineLib
{
	public enum DTMFTransmissionMode
	{
		DTMFTM_Automatic,
		DTMFTM_InBandOnly
	}
}
