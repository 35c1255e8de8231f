/*
 * Covers small helpers: Unix-seconds conversion in TimeHelper, digit codes in EncodeHelper,
 * copying, cloning and reading by name in ObjectHelper, PopupBoxCommand's action and predicate,
 * and the single WindowOpen instance. Camera mixes DataMember fields and properties with members
 * outside the contract: the const Kind, the get-only Model and the list Tags.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DorriRo.Core.Amination;
using DorriRo.Core.Commands;
using DorriRo.Core.UtilityMethod;
using Xunit;

namespace DorriRo.Core.Tests
{
    public class HelperTests
    {
        [DataContract]
        public class Part
        {
            [DataMember]
            public string Name { get; set; }
        }

        [DataContract]
        public class Camera
        {
            public const string Kind = "camera";
            [DataMember]
            public string Id;
            [DataMember]
            public int Channel { get; set; }
            [DataMember]
            public Part Lens { get; set; }
            /// <summary>
            /// Every new Camera already holds this value, so reading it back from a copy does not
            /// prove it was copied.
            /// </summary>
            public string Model { get; } = "default";
            public List<string> Tags { get; set; }
        }

        [Fact]
        public void TimeHelper_ConvertsUnixTimeBothWays()
        {
            // Zero seconds is the epoch; the result comes back as local time, hence the conversion
            // to UTC before comparing.
            Assert.Equal(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc), TimeHelper.UtcTimeToDateTime(0).ToUniversalTime());
            Assert.Equal(1765700000, TimeHelper.DateTimeToUtcTime(TimeHelper.UtcTimeToDateTime(1765700000)));
            // 夏令时期间的时间戳按当时的时差换算（mono.runsettings 设 TZ=Europe/Berlin）
            Assert.Equal(DateTimeOffset.FromUnixTimeSeconds(1751328000).LocalDateTime, TimeHelper.UtcTimeToDateTime(1751328000));
            Assert.Equal(1751328000, TimeHelper.DateTimeToUtcTime(DateTimeOffset.FromUnixTimeSeconds(1751328000).LocalDateTime));
        }

        [Fact]
        public void EncodeHelper_GivesDigitCodes()
        {
            string code = EncodeHelper.GetRandomCode(32);
            Assert.Equal(32, code.Length);
            // Every character must be a decimal digit; a length of zero gives an empty string
            // rather than an error.
            Assert.All(code, c => Assert.InRange(c, '0', '9'));
            Assert.Equal("", EncodeHelper.GetRandomCode(0));
        }

        [Fact]
        public void CopyObject_CopiesFieldsAndSettableProperties()
        {
            var camera = new Camera { Id = "c1", Channel = 3, Lens = new Part { Name = "wide" }, Tags = new List<string> { "gate" } };
            var copy = (Camera)ObjectHelper.CopyObject(camera);
            Assert.Equal(new object[] { "c1", 3, "wide", "default" }, new object[] { copy.Id, copy.Channel, copy.Lens.Name, copy.Model });
            // Lens is a new Part with the same Name, so the copy reaches into nested objects.
            Assert.NotSame(camera.Lens, copy.Lens);
            // This also passes if the copy's Tags is null, so it only shows that the list is not
            // shared.
            Assert.NotSame(camera.Tags, copy.Tags);
        }

        [Fact]
        public void CloneObject_AndClone_GiveEqualSeparateObjects()
        {
            var camera = new Camera { Id = "c1", Channel = 3, Lens = new Part { Name = "wide" } };
            // Both helpers go through one loop, and each must return a new Camera with its own
            // Lens.
            foreach (Camera clone in new[] { (Camera)ObjectHelper.CloneObject(camera), ObjectHelper.Clone(camera) })
            {
                Assert.NotSame(camera, clone);
                Assert.NotSame(camera.Lens, clone.Lens);
                Assert.Equal(new object[] { "c1", 3, "wide" }, new object[] { clone.Id, clone.Channel, clone.Lens.Name });
            }
        }

        [Fact]
        public void GetFieldValue_ReadsPropertyByName()
        {
            var camera = new Camera { Channel = 3 };
            // The value is found through the property despite the method name; an unknown name
            // gives null instead of throwing.
            Assert.Equal(3, ObjectHelper.GetFieldValue("Channel", camera));
            Assert.Null(ObjectHelper.GetFieldValue("Missing", camera));
        }

        [Fact]
        public void PopupBoxCommand_RunsActionAndFollowsPredicate()
        {
            object received = null;
            var command = new PopupBoxCommand(p => received = p);
            command.Execute("go");
            Assert.Equal("go", received);
            // With no predicate given, CanExecute is true even for a null parameter.
            Assert.True(command.CanExecute(null));

            var guarded = new PopupBoxCommand(p => { }, p => "yes".Equals(p));
            Assert.True(guarded.CanExecute("yes"));
            Assert.False(guarded.CanExecute("no"));

            Assert.Throws<ArgumentNullException>(() => new PopupBoxCommand(null));
        }

        [Fact]
        public void WindowOpen_IsShared()
        {
            WindowOpen windowOpen = WindowOpen.CreateWindowOpen();
            // Init runs between the two calls, and the second call still returns the same
            // instance.
            windowOpen.Init();
            Assert.Same(windowOpen, WindowOpen.CreateWindowOpen());
        }
    }
}
