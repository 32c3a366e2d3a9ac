/*
 * Mailbox message kinds: Audio, Video, Message and Fax, numbered 0–3.
 */
namespace MediaEngineLib
{
	public enum DVMessageType
	{
		DVMBT_Audio,
		DVMBT_Video,
		DVMBT_Message,
		DVMBT_Fax
	}
}
