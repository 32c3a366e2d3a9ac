/*
 * Kinds of remote endpoint that ICall.RemotePeerType reports. DV_REMOTE_PEER_UNKNOWN is 0, so an
 * unset value reads as unknown.
 */
using System;
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [ComVisible(true)]
    [Guid("91AD67B5-7A80-4846-9890-9D915FBDBE4F")]
    public enum DVRemotePeerType
    {
        DV_REMOTE_PEER_UNKNOWN,
        DV_REMOTE_PEER_LEGACY,
        DV_REMOTE_PEER_C3C_ROOM,
        DV_REMOTE_PEER_C3C_ADHOCK,
        DV_REMOTE_PEER_C3C_AUTOATTENDANT,
        DV_REMOTE_PEER_C3C_GATEWAY,
        DV_REMOTE_PEER_C3C_STACKED,
        DV_REMOTE_PEER_C3C_CONFERENCE
    }
}
