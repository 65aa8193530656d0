using System;

namespace EvlaVex
{
    static class Program
    {
        // Start written for issue 7: the engine reads the key=value arguments and ProcessCustomActions
        // runs the install or, given a server name, the server configuration.
        [STAThread]
        static void Main(string[] args)
        {
            new ProgramEngine(args).ProcessCustomActions();
        }
    }
}
