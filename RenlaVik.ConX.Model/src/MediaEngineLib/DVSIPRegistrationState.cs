/*
 * Registration states in order, from DV_RegistrationDisabled at 0, the default, to DV_Registered
 * at 3.
 */
using System;
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [ComVisible(true)]
    [Guid("91AD67B5-7A80-4846-9890-9D915FBDBE4F")]
    public enum DVSIPRegistrationState
    {
        DV_RegistrationDisabled,
        DV_NotRegistered,
        DV_Registering,
        DV_Registered
    }
}
