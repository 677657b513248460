using System;

namespace Example
{
    /// <summary>
    /// The start: plays Unity's part. Opens the Startup scene, then runs typed commands from standard input.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var host = new ConsoleHost(Console.Out);
            host.Start();
            string line;
            while (!host.Finished && (line = Console.ReadLine()) != null)
                host.Execute(line);
            return 0;
        }
    }
}
