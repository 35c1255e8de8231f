/*
 * Callback type that receives AudioVolumeNotificationData for endpoint volume notifications.
 */
using System;
using IntPtr = System.IntPtr;
using CoreAudioApi.Interfaces;

namespace CoreAudioApi
{
    public delegate void AudioEndpointVolumeNotificationDelegate(AudioVolumeNotificationData data);
}
