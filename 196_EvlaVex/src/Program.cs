using System;

namespace EvlaVex
{
    static class Program
    {
        // The start: the engine reads the key=value arguments and ProcessCustomActions
        // runs the install or, given a server name, the server configuration.
        [STAThread]
        static void Main(string[] args)
        {
            new ProgramEngine(args).ProcessCustomActions();
        }
    }
}
