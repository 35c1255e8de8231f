// 替身（stand-in）：Windows 音频端点（Core Audio API）。本机没有音频设备，
// 默认设备的音量只保存在进程内存中。
namespace CoreAudioApi
{
    public class MMDeviceEnumerator
    {
        private static readonly MMDevice defaultDevice = new MMDevice();

        /// <summary>
        /// 获取默认音频设备
        /// </summary>
        public MMDevice GetDefaultAudioEndpoint(EDataFlow dataFlow, ERole role)
        {
            // Ignores both arguments; the real library asks Windows for that endpoint.
            return defaultDevice;
        }
    }

    public class MMDevice
    {
        public AudioEndpointVolume AudioEndpointVolume { get; } = new AudioEndpointVolume();
    }

    public class AudioEndpointVolume
    {
        /// <summary>
        /// 主音量，0 到 1
        /// </summary>
        public float MasterVolumeLevelScalar { get; set; } = 1.0f;
    }

    public class AudioVolumeNotificationData
    {
    }
}
