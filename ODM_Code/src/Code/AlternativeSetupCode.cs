/*
 * Sets up a new numbered alternative folder from the input folder and writes the run's parameters
 * file. CopyNeededFiles takes its number from GetNextAvailableAlternativeNumber, so the S<n>_
 * naming it writes is the same one that method reads back. CountFires and GetExistingAlternatives
 * only read the input folder. WriteParametersFile writes to a fixed path outside it.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.GeoAnalyst;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesFile;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.Carto;
using Microsoft.Win32;
using System.IO;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.Geometry;


namespace ODM_Code.Code
{
    public class AlternativeSetupCode
    {

        public AlternativeSetupCode()
        {
        }
        /// <summary>
        /// Creates "S&lt;n&gt;_&lt;name&gt;" under inputPath, copies only the top-level files into
        /// it, then adds a results folder. For example, with S1 and S2 present and the name
        /// "thin", the folder is S3_thin.
        /// </summary>
        public void CopyNeededFiles(String dbfPath, String inputPath, String newScenarioName)
        {
            int nextId = GetNextAvailableAlternativeNumber(inputPath);

            newScenarioName = "S" + nextId + "_" + newScenarioName;
            String fullName = inputPath + "\\" + newScenarioName;
            // The folder is created before listing, but GetFiles returns top-level files only, so
            // this folder and earlier alternatives are not copied; File.Copy without overwrite
            // throws if a same-named file is already there.
            Directory.CreateDirectory(fullName);
            
            
            String[] existingFiles = System.IO.Directory.GetFiles(inputPath);
            String[] split;
            int splitlength;
            String shortName;
            foreach (String ef in existingFiles)
            {
                split = ef.Split('\\', '/');
                splitlength = split.Length;
                shortName = split[splitlength-1];
                System.IO.File.Copy(ef, fullName + "\\" + shortName);
            }

            Directory.CreateDirectory(fullName+"\\results");

        }
        public int CountFires(String inputPath)
        {
            // Counts only top-level files whose names begin with inputfile, e.g. inputfile1 and
            // inputfile2 give 2.
            String[] fires = System.IO.Directory.GetFiles(inputPath, "inputfile*");

            return fires.Length;
        }
        public List<String> GetExistingAlternatives(String inputPath)
        {
            List<String> sol = new List<String>();
            String[] directories = System.IO.Directory.GetDirectories(inputPath);
            foreach (String d in directories)
            {
                String[] split = d.Split('\\', '/');
                int splitLength = split.Length;
                String justDirectory = split[splitLength - 1];
                // Any name starting with a capital S is kept, even without a number, unlike the
                // numbering, which needs S<n>_.
                if (justDirectory.StartsWith("S"))
                {
                    sol.Add(justDirectory);
                }
            }
            return sol;
        }
        public int GetNextAvailableAlternativeNumber(String inputPath)
        {
            String[] directories = System.IO.Directory.GetDirectories(inputPath, "S*");

            // The number follows the highest "S<n>_" alternative, so gaps are not reused and other
            // folders starting with S are not counted. With S1 and S3 present the result is 4.
            int next = 1;
            foreach (String d in directories)
            {
                String[] split = d.Split('\\', '/');
                int number;
                // For S12_thin, Substring(1) gives 12_thin and the part before the first
                // underscore, 12, parses; a name like Summary gives ummary and is skipped.
                if (Int32.TryParse(split[split.Length - 1].Substring(1).Split('_')[0], out number) && number >= next)
                    next = number + 1;
            }
            return next;
        }
        public void WriteParametersFile(String inputPath, String resultsPath, String intensity, String clustersize, int numberOfFires)
        {
            // A null results path falls back to the results subfolder that CopyNeededFiles
            // creates.
            if (resultsPath == null)
                resultsPath = inputPath + "\\results";

            if (!Directory.Exists(resultsPath))
                Directory.CreateDirectory(resultsPath);
            
            // Any existing file here is replaced; of the single tab-separated data row, only the
            // folders, intensity, cluster size and fire count come from the arguments, while
            // NREPS, NITERS, ETEMP, COOLTH and PENALTY are fixed.
            StreamWriter sw = new StreamWriter(@"C:\magfire\main\parameters.txt");
            sw.AutoFlush = true;
            sw.WriteLine("INFOLDER\tOUTFOLDER\tNREPS\tNITERS\tETEMP\tCOOLTH\tPENALTY\tINTENSITY\tCLUST_SIZE\tNUM_FIRES\t");
            String toWrite = inputPath + "\t" + resultsPath + "\t10\t50\t1\t0.990\t100000.0\t" + intensity + "\t" + clustersize + "\t" + numberOfFires;
            sw.WriteLine(toWrite);
            
            sw.Close();
        }
    }
}
