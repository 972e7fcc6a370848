// The stand-in phone's console: boots the app, prints its first screen and runs the commands
// typed at a terminal or piped in (echoed as "> command" then), until quit or end of input.
// "--app NAME" (an assembly name, or a path to a .dll) boots another app than WearCalc's.
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace WearCalc.Device
{
    public static class Program
    {
        private const string DefaultAppAssembly = "SELROZA.WearCalc.Android";

        public static int Main(string[] args)
        {
            Console.OutputEncoding = Encoding.UTF8;
            string appAssembly = args.Length == 2 && args[0] == "--app" ? args[1] : DefaultAppAssembly;
            Phone phone;
            try
            {
                phone = Phone.Boot(appAssembly.EndsWith(".dll", StringComparison.OrdinalIgnoreCase)
                    ? Assembly.LoadFrom(Path.GetFullPath(appAssembly))
                    : Assembly.Load(appAssembly));
            }
            catch (Exception ex)
            {
                Console.WriteLine("BOOT FAILED: " + ex);
                return 1;
            }
            var commands = new Commands(phone);
            bool piped = Console.IsInputRedirected;
            Console.Write(commands.RenderScreen());
            if (!piped)
            {
                Console.WriteLine("(help lists the commands)");
            }
            while (true)
            {
                if (!piped)
                {
                    Console.Write("> ");
                }
                string line = Console.ReadLine();
                if (line == null)
                {
                    break;
                }
                line = line.Trim();
                if (line.Length == 0)
                {
                    continue;
                }
                if (piped)
                {
                    Console.WriteLine("> " + line);
                }
                if (line.StartsWith("#"))
                {
                    continue;
                }
                if (!commands.Execute(line))
                {
                    break;
                }
            }
            phone.Shutdown();
            Console.Out.Flush();
            return 0;
        }
    }
}
