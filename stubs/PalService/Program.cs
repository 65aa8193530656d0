// Starts the stand-in PAL web service (PalServer) from the command line:
//   mono PalService.exe <companyGuid> [companyName] [port]
using System;

namespace PalService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: PalService.exe <companyGuid> [companyName] [port]");
                return;
            }
            string name = args.Length > 1 ? args[1] : "Company";
            int port = args.Length > 2 ? int.Parse(args[2]) : 0;
            using (var server = new PalServer(args[0], name, 4, port))
            {
                server.Start();
                Console.WriteLine("PAL service at " + server.BaseUrl + " (Enter stops it)");
                Console.ReadLine();
            }
        }
    }
}
