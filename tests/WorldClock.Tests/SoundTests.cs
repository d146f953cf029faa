/*
 * Checks the sentence spoken for an alarm: the time phrase in 12- and 24-hour form, and the order
 * and presence of the location, time and message parts. Each case builds a SoundDescriptor and an
 * AlarmDescriptor and passes them to the composer's SpeakString, which returns one string in which
 * every part ends in ". ".
 */
using System;
using System.Reflection;
using PrilaZo.Sound01;
using Xunit;

namespace WorldClock.Tests
{
    public class SoundTests
    {
        // SpeechComposer is internal to the sound part; it is reached by reflection.
        static string Speak(SoundDescriptor sd, AlarmDescriptor ad)
        {
            // Looked up by full name in the assembly that holds SoundDescriptor; the constructor
            // takes the descriptor and SpeakString takes the alarm.
            Type t = typeof(SoundDescriptor).Assembly.GetType("PrilaZo.Sound01.Speech.SpeechComposer");
            object composer = Activator.CreateInstance(t, sd);
            return (string)t.GetMethod("SpeakString").Invoke(composer, new object[] { ad });
        }

        /// <summary>
        /// Only the time is spoken: location and message are off and am and pm are on, so the
        /// result is the time phrase alone.
        /// </summary>
        static string SpeakTime(int hour, int minute, bool clock24)
        {
            SoundDescriptor sd = new SoundDescriptor();
            sd.SpeakAm = true;
            sd.SpeakPm = true;
            sd.SpeakLocation = false;
            sd.SpeakMessage = false;
            // The day is fixed and the seconds are zero; only hour, minute and the 24-hour flag
            // vary between cases.
            return Speak(sd, new AlarmDescriptor(1, new DateTime(2020, 1, 1, hour, minute, 0), clock24, "", ""));
        }

        /// <summary>
        /// Past the half hour the phrase counts to the next hour: 23:45 on a 12-hour clock gives "a
        /// quarter to 12 am" because the next hour is past midnight, and 11:40 gives "20 to 12 pm";
        /// on a 24-hour clock, 21:40 gives "20 to 22" with no am or pm.
        /// </summary>
        [Theory]
        [InlineData(0, 0, false, "It's 12 o'clock am. ")]
        [InlineData(9, 5, false, "It's 5 past 9 am. ")]
        [InlineData(12, 30, false, "It's half past 12 pm. ")]
        [InlineData(11, 40, false, "It's 20 to 12 pm. ")]
        [InlineData(23, 45, false, "It's a quarter to 12 am. ")]
        [InlineData(13, 10, true, "It's 10 past 13. ")]
        [InlineData(21, 40, true, "It's 20 to 22. ")]
        public void SpokenTime(int hour, int minute, bool clock24, string expected)
        {
            Assert.Equal(expected, SpeakTime(hour, minute, clock24));
        }

        [Fact]
        public void SpokenPartsFollowTheOrderAndLeaveOutSwitchedOffParts()
        {
            SoundDescriptor sd = new SoundDescriptor();
            // A default descriptor speaks location and message but no am or pm, so 09:10:01 comes
            // out as "10 past 9"; the seconds are not spoken.
            AlarmDescriptor ad = new AlarmDescriptor(-1, new DateTime(1900, 1, 1, 9, 10, 1), false, "New York", "Call Mr. Smith");

            sd.SpeechOrder = SpeechOrders.locationTimeMessage;
            Assert.Equal("New York. It's 10 past 9. Call Mr. Smith. ", Speak(sd, ad));
            sd.SpeechOrder = SpeechOrders.messageTimeLocation;
            Assert.Equal("Call Mr. Smith. It's 10 past 9. New York. ", Speak(sd, ad));
            // A part that is switched off leaves no text and no separator behind.
            sd.SpeakLocation = false;
            Assert.Equal("Call Mr. Smith. It's 10 past 9. ", Speak(sd, ad));
        }
    }
}
