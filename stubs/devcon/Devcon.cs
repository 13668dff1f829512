/*
 * Stand-in for devcon.exe, the Windows driver console tool that DeviceConfig runs in its Driver
 * folder. It edits the port list of HardwareHelperLib's stand-in, ports.txt in its working folder:
 *   devcon install <inf> <hardware id>   adds a port (next free id, 127.0.0.1:8000, lowest free COMn)
 *                                        and starts the ports already there again, as a driver
 *                                        reload does;
 *   devcon remove "@ROOT\PORTS\<id>"      takes that port away.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HardwareHelperLib;

static class Devcon
{
    static int Main(string[] args)
    {
        List<string[]> ports = HH_Lib.Load("ports.txt");
        if (args.Length == 3 && args[0] == "install")
        {
            foreach (string[] f in ports)
                f[2] = (int.Parse(f[2]) + 1).ToString();
            int id = 0, com = 1;
            while (ports.Any(f => f[0] == id.ToString("D4")))
                id++;
            while (ports.Any(f => f[5].Equals("COM" + com, StringComparison.OrdinalIgnoreCase)))
                com++;
            ports.Add(new[] { id.ToString("D4"), "1", "1", "127.0.0.1", "8000", "COM" + com });
            Console.WriteLine("Drivers installed successfully.");
        }
        else if (args.Length == 2 && args[0] == "remove")
        {
            string id = args[1].Substring(args[1].LastIndexOf('\\') + 1);
            if (ports.RemoveAll(f => f[0] == id) == 0)
            {
                Console.WriteLine("No devices were removed.");
                return 1;
            }
            Console.WriteLine("1 device(s) were removed.");
        }
        else
        {
            Console.Error.WriteLine("usage: devcon install <inf> <hardware id> | devcon remove @<instance id>");
            return 2;
        }
        HH_Lib.Save("ports.txt", ports);
        return 0;
    }
}
