/*
 * Pairs a format GUID with a numeric property id.
 */
namespace CoreAudioApi
{
    public struct PropertyKey
    {
        public System.Guid fmtid;
        public int pid;
    }
}
