using AndroidDevice;
using GasConverter.Android;
using iFactr.Core;
using Xunit;

// The app's session and factory are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GasConverter.Tests
{
    public static class Phone
    {
        /// <summary>
        /// Starts the app on a new device, with the empty session of a new process.
        /// </summary>
        public static Device Launch()
        {
            iApp.Session.Clear();
            return new Device(typeof(MainDroidActivity).Assembly);
        }

        /// <summary>
        /// Runs the commands one after another and returns the screen after the last.
        /// </summary>
        public static string Run(this Device device, params string[] commands)
        {
            string screen = null;
            foreach (var command in commands)
                screen = device.Run(command);
            return screen;
        }
    }
}
