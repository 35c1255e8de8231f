/*
 * Reads and sets the master volume of the default multimedia playback device on a 0 to 100 scale,
 * using one device resolved in the static constructor.
 */
using CoreAudioApi;
using System;

namespace DorriRo.Core.UtilityMethod
{
    public class SystemVolume
    {
        private static MMDevice device;
        static SystemVolume()
        {
            // 创建系统音频设备
            MMDeviceEnumerator devEnum = new MMDeviceEnumerator();
            device = devEnum.GetDefaultAudioEndpoint(EDataFlow.eRender, ERole.eMultimedia);

        }
        public static int CurrentVolume
            //获取系统音量
        {
            get => System.Convert.ToInt32(device.AudioEndpointVolume.MasterVolumeLevelScalar * 100);
        }
        public static int SetVolume
        //设置系统音量
        {
            get => CurrentVolume;
            set
            {
                // Values are clamped: -5 sets 0, 150 sets 1.0 and 37 sets 0.37; reading scales
                // back, so 0.37 gives 37.
                if(value < 0)
                    device.AudioEndpointVolume.MasterVolumeLevelScalar = 0 ;
                else if(value > 100)
                    device.AudioEndpointVolume.MasterVolumeLevelScalar = 1.0f;
                else
                    device.AudioEndpointVolume.MasterVolumeLevelScalar = value / 100.0f;
            }
        }
    }
}
