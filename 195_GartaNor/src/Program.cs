using System;

namespace GartaNor
{
    static class Program
    {
        // The start: the engine reads the key=value arguments and Run does the install steps.
        [STAThread]
        static void Main(string[] args)
        {
            new ProgramEngine(args).Run();
        }
    }
}
