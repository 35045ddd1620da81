/*
 * Console program that takes a COM port and an optional tag value, opens the reader on that port,
 * writes the tag if a value is given, prints what the reader reads back and disconnects. Exit code
 * 2 means missing arguments, 1 means a failed connect or write, and 0 means success.
 */
using System;

using DeviceConnections;
using UHFUSBConnectorForm;

namespace UHFUSBConnectorExample
{
    // Does the host program's part: creates the connector for a COM port, writes the tag when one is given, then reads it.
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("Usage: UHFUSBConnectorExample <COM port> [\"<hex word> <hex word>\"]");
                return 2;
            }

            UHFUSBConnector connector = new UHFUSBConnector("1", "UHF reader", string.Empty, args[0], true, true, false, false, false, false, 0,
                false, 0, 0, 0, false, false, 0, false);
            // Subscribing before the first call lets any error the connector raises during
            // connect, write or read reach the console.
            connector.ErrorConnectingDevice += PrintError;

            if (!connector.ConnectCOM())
            {
                return 1;
            }
            // args[1] is passed whole as one tag number, which is why the usage text quotes the
            // two space-separated words; a failed write still disconnects before returning 1.
            if (args.Length > 1 && !connector.WriteTag(args[1]))
            {
                connector.Disconnect();
                return 1;
            }
            Console.WriteLine("Tag: " + connector.ReadTag());
            connector.Disconnect();
            return 0;
        }

        private static void PrintError(object sender, DeviceConnErrorEventArgs e)
        {
            Console.WriteLine("Error on device " + e.Name + ": " + e.Error);
        }
    }
}
