/*
 * Sets up and tears down the process-wide state that every test depends on, which is why test
 * parallelization is turned off for the assembly. The field initializers capture the previous
 * working directory and console streams before the constructor body changes them. Dispose restores
 * them before it deletes the temporary folder.
 */
using System;
using System.IO;
using System.IO.Compression;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MasterConsole.Tests
{
    /// <summary>
    /// Runs each test in a new working folder that holds the sample workbooks and the gzipped
    /// model under the names Program.cs reads, with the console read from an empty input and
    /// written to Output.
    /// </summary>
    public abstract class Workspace : IDisposable
    {
        public const string OrgChart = @"C:\Dropbox\Robin\PRISANEX Org Chart Details with Errors_25012015.xlsx";
        public const string Gazetteer = @"C:\Dropbox\Robin\Names and Resource Types Gazeteer Lists_22012015.xlsx";
        public const string Model = @"C:\Workspace Visual Studio\MasterConsole\MasterConsole\Resources\english.all.3class.distsim.crf.ser.gz";

        private readonly string previousDirectory = Environment.CurrentDirectory;
        private readonly TextWriter previousOut = Console.Out;
        private readonly TextReader previousIn = Console.In;
        /// <summary>
        /// A new, uniquely named folder under the system temp directory, created while the fixture
        /// is built.
        /// </summary>
        private readonly string folder = Directory.CreateTempSubdirectory("MasterConsole").FullName;
        protected readonly StringWriter Output = new StringWriter();

        protected Workspace()
        {
            string data = Path.Combine(AppContext.BaseDirectory, "data");
            File.Copy(Path.Combine(data, "orgchart.xlsx"), Path.Combine(folder, OrgChart));
            File.Copy(Path.Combine(data, "gazetteer.xlsx"), Path.Combine(folder, Gazetteer));
            // The GZipStream is disposed before the FileStream it writes to, so the compressed
            // data is complete before the file closes.
            using (FileStream model = File.Create(Path.Combine(folder, Model)))
            using (GZipStream zip = new GZipStream(model, CompressionMode.Compress))
            using (FileStream words = File.OpenRead(Path.Combine(data, "english.all.3class.tsv")))
                words.CopyTo(zip);

            // Set only after the copies, whose paths are built from folder and do not depend on
            // it.
            Environment.CurrentDirectory = folder;
            Console.SetOut(Output);
            // An empty reader makes any console read return end of input at once instead of
            // waiting.
            Console.SetIn(new StringReader(""));
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = previousDirectory;
            Console.SetOut(previousOut);
            Console.SetIn(previousIn);
            // Runs after the working directory has been moved back, so the folder is no longer
            // current when it is deleted.
            Directory.Delete(folder, true);
        }
    }
}
