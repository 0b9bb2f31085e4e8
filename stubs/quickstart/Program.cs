// Stand-in for C:\magfire\main\quickstart.exe, the scenario solver: instead of solving, it reads
// the run's parameters.txt and appends a line naming the run to quickstart.log in its output folder.
using System;
using System.IO;

namespace Quickstart
{
    internal static class Program
    {
        private static int Main()
        {
            string[] lines = File.ReadAllLines("C:\\magfire\\main\\parameters.txt");
            string[] names = lines[0].Split('\t');
            string[] values = lines[1].Split('\t');
            Func<string, string> value = name => values[Array.IndexOf(names, name)];

            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                + "\tINFOLDER=" + value("INFOLDER")
                + "\tINTENSITY=" + value("INTENSITY")
                + "\tCLUST_SIZE=" + value("CLUST_SIZE");
            File.AppendAllText(value("OUTFOLDER") + "\\quickstart.log", line + Environment.NewLine);
            return 0;
        }
    }
}
