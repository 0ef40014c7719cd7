// Stand-in for the host program's executable: it logs its start and its arguments, then exits.
using System;
using System.IO;
using System.Linq;

namespace HostStandIn
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            // The log lies beside the executable, whatever the working directory is.
            var logPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "started.log");
            // Each argument is quoted, so arguments with spaces stay apart.
            var fields = new[] { DateTime.Now.ToString("o") }.Concat(args.Select(a => "\"" + a + "\""));
            File.AppendAllText(logPath, string.Join(" ", fields) + Environment.NewLine);
        }
    }
}
