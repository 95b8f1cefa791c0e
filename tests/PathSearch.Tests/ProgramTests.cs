using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace PathSearch.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void ListsSubfolderFilesSkippingRootAndSvn()
        {
            string root = Directory.CreateTempSubdirectory().FullName;
            try
            {
                foreach (string file in new[] { "PathSearch.dll", "PathSearch.runtimeconfig.json" })
                    File.Copy(Path.Combine(AppContext.BaseDirectory, file), Path.Combine(root, file));
                foreach (string file in new[] { "top.txt", "a/one.png", "a/b/two.png", ".svn/entries" })
                {
                    string target = Path.Combine(root, file);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.WriteAllText(target, "x");
                }

                var start = new ProcessStartInfo("dotnet", "PathSearch.dll") { WorkingDirectory = root, RedirectStandardOutput = true };
                using Process process = Process.Start(start);
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();

                Assert.Equal(0, process.ExitCode);
                var listed = XDocument.Load(Path.Combine(root, "files.xml")).Root.Elements("file")
                    .Select(f => (string)f.Attribute("name") + "|" + (string)f.Attribute("path"));
                Assert.Equal(new[] { "one.png|a", "two.png|a/b" }, listed.OrderBy(s => s));
                Assert.Equal(new[] { "a", "a/b" }, output.Split('\n', StringSplitOptions.RemoveEmptyEntries).OrderBy(s => s));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
