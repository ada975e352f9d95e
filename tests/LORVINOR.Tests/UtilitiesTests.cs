/*
 * Unit-tests the conversions in Measurement against fixed values, compared to a set number of
 * decimal places. It also tests TaskThrottler in OneAtATime mode: requests made while one is
 * running wait, and only the newest waiting request runs after it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LORVINOR.Utilities;
using Xunit;

namespace LORVINOR.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void MeasurementConvertsHeightAndWeightBothWays()
        {
            // The last argument is the number of decimal places compared: four here, and three for
            // the pounds value.
            Assert.Equal(39.3701, Measurement.CentimetersToInches(100), 4);
            Assert.Equal(180.34, Measurement.InchesToCentimeters(71), 4);
            Assert.Equal(45.3592, Measurement.PoundsToKilograms(100), 4);
            Assert.Equal(220.462, Measurement.KilogramsToPounds(100), 3);
        }

        [Fact]
        public async Task OneAtATimeRunsTheLatestWaitingRequestOnly()
        {
            var throttler = new TaskThrottler(TaskThrottler.ThrottlingMode.OneAtATime);
            var first = new TaskCompletionSource<bool>();
            var ran = new List<string>();
            var done = new TaskCompletionSource<bool>();

            throttler.RequestExecution(async token => { ran.Add("first"); await first.Task; });
            throttler.RequestExecution(token => { ran.Add("second"); return Task.CompletedTask; });
            throttler.RequestExecution(token => { ran.Add("third"); done.SetResult(true); return Task.CompletedTask; });
            // First is released only after second and third are queued, so the throttler must
            // choose among waiting requests, and second is expected to be dropped.
            first.SetResult(true);

            // WhenAny with a 5-second delay bounds the wait, so a throttler that never runs third
            // ends in a failed assertion instead of a hung test.
            await Task.WhenAny(done.Task, Task.Delay(5000));
            Assert.Equal(new[] { "first", "third" }, ran);
        }
    }
}
