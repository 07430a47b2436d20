// Stands in for the phone (the host's part of the Android stand-in): the console that boots the device and reads one command a line.
using System;
using System.IO;

namespace Ixdenix.Stubs.Device
{
    public static class Program
    {
        const string Usage = "usage: Device [--data DIR] [--app DIR]; commands: tap ID | type ID TEXT | item LISTID N [ID] | scroll LISTID [N] | refresh ID | menu ITEMID | back | dialog BUTTONTEXT | open WEBVIEWID URL | location LAT LNG | offline | online | push key=value... | notification N | start ACTIVITY [key=value...] | launch | quit";

        public static int Main(string[] args)
        {
            string data = null;
            string app = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
                else if (args[i] == "--app" && i + 1 < args.Length) app = args[++i];
                else
                {
                    Console.Error.WriteLine(Usage);
                    return 2;
                }
            }
            app = app ?? Device.FindAppFolder();
            var device = new Device(data ?? Path.Combine(Path.GetDirectoryName(Path.GetFullPath(app)), "stubs", "Device", "data"), app);
            device.Start();
            Console.WriteLine(device.Execute(""));
            while (true)
            {
                if (!Console.IsInputRedirected) Console.Write("> ");
                string line = Console.ReadLine();
                if (line == null || line.Trim() == "quit") return 0;
                if (Console.IsInputRedirected) Console.WriteLine("> " + line);
                Console.WriteLine(device.Execute(line));
            }
        }
    }
}
