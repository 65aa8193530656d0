using System;

namespace GartaNor
{
    static class Program
    {
        // Start written for issue 7: the engine reads the key=value arguments and Run does the install steps.
        [STAThread]
        static void Main(string[] args)
        {
            new ProgramEngine(args).Run();
        }
    }
}
