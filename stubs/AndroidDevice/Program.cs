// The device program: installs the apps beside it, starts the one with a launcher activity and
// reads the user's commands from standard input, one a line, printing the screen after each.
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace AndroidDevice
{
    public static class Program
    {
        public static void Main()
        {
            var app = Directory.GetFiles(AppContext.BaseDirectory, "*.dll").Select(Assembly.LoadFrom)
                .First(a => Device.Launcher(a) != null);
            var device = new Device(app);
            Console.Write(device.Screen());
            string command;
            while ((command = Console.ReadLine()) != null && !device.Activity.IsFinishing)
                Console.Write("\n> " + command + "\n" + device.Run(command));
        }
    }
}
