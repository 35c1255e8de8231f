/*
 * Sets SystemVolume.SetVolume and reads CurrentVolume: a value above 100 gives 100, below 0 gives
 * 0, and in-range values are kept.
 */
using DorriRo.Core.UtilityMethod;
using Xunit;

namespace DorriRo.Core.Tests
{
    public class SystemVolumeTests
    {
        [Theory]
        [InlineData(150, 100)]
        [InlineData(-5, 0)]
        [InlineData(37, 37)]
        public void SetVolume_ClampsToPercent(int value, int expected)
        {
            SystemVolume.SetVolume = value;
            Assert.Equal(expected, SystemVolume.CurrentVolume);
        }
    }
}
