/*
 * C# mirrors of Windows Core Audio enumerations, with explicit integer values so each member keeps
 * its numeric meaning.
 */
using System;
using CoreAudioApi.Interfaces;
using PropertyKey = CoreAudioApi.PropertyKey;

namespace CoreAudioApi
{
    public enum AudioSessionDisconnectReason
    {
        DisconnectReasonDeviceRemoval = 0,
        DisconnectReasonServerShutdown = 1,
        DisconnectReasonFormatChanged = 2,
        DisconnectReasonSessionLogoff = 3,
        DisconnectReasonSessionDisconnected = 4,
        DisconnectReasonExclusiveModeOverride = 5,
    }

    public enum AudioSessionState
    {
        AudioSessionStateInactive = 0,
        AudioSessionStateActive = 1,
        AudioSessionStateExpired = 2,
    }

    public enum EDataFlow
    {
        eRender = 0,
        /// <summary>
        /// Each member is the previous one plus one: eRender 0, eCapture 1, eAll 2.
        /// EDataFlow_enum_count is 3, the number of those values, not a flow direction.
        /// </summary>
        eCapture = (eRender + 1),
        eAll = (eCapture + 1),
        EDataFlow_enum_count = 3
    };

    /// <summary>
    /// The flag values are bits on a uint. DEVICE_STATEMASK_ALL is 1 | 2 | 4 = 7, so masking with
    /// it keeps any of the three states.
    /// </summary>
    [Flags]
    public enum EDeviceState : uint
    {
        /// <summary>DEVICE_STATE_ACTIVE (1u)</summary>
        DEVICE_STATE_ACTIVE = 0x00000001u,
        /// <summary>DEVICE_STATE_UNPLUGGED (2u)</summary>
        DEVICE_STATE_UNPLUGGED = 0x00000002u,
        /// <summary>DEVICE_STATE_NOTPRESENT (4u)</summary>
        DEVICE_STATE_NOTPRESENT = 0x00000004u,
        /// <summary>DEVICE_STATEMASK_ALL ((DEVICE_STATE_ACTIVE | DEVICE_STATE_UNPLUGGED) | DEVICE_STATE_NOTPRESENT)</summary>
        DEVICE_STATEMASK_ALL = (((DEVICE_STATE_ACTIVE | DEVICE_STATE_UNPLUGGED) | DEVICE_STATE_NOTPRESENT))
    };

    /// <summary>
    /// These are flags and can be combined. For example, Volume | Meter = 5.
    /// </summary>
    [Flags]
    public enum EEndpointHardwareSupport
    {
        Volume = 0x1,
        Mute = 0x2,
        Meter = 0x4
    }

    public enum ERole
    {
        eConsole = 0,
        eMultimedia = (eConsole + 1),
        eCommunications = (eMultimedia + 1),
        /// <summary>
        /// ERole_enum_count is 3, the number of real roles before it, not a role itself.
        /// </summary>
        ERole_enum_count = 3
    };

    namespace Interfaces
    {
        /// <summary>Defines constants that indicate the access mode that is used in a call to IMMDevice::OpenPropertyStore.</summary>
        internal enum EStgmAccess
        {
            /// <summary>STGM_READ (0)</summary>
            STGM_READ = 0,
            /// <summary>STGM_WRITE (1)</summary>
            STGM_WRITE = 1,
            /// <summary>STGM_READWRITE (2)</summary>
            STGM_READWRITE = 2
        }
    }
}
