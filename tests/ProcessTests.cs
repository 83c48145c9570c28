using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class ProcessTests
{
    [Fact]
    public void ProcessLogsAndHandsBothRegAsmCommandsToCmd()
    {
        string folder = Repo.TempFolder();
        File.Copy(Path.Combine(Repo.Output, "process.exe"), Path.Combine(folder, "process.exe"));
        File.Copy(Path.Combine(Repo.Output, "NorneTra.dll"), Path.Combine(folder, "NorneTra.dll"));

        string output = Repo.RunMono(folder, "process.exe");

        string[] log = File.ReadAllLines(Path.Combine(folder, "log.txt"));
        Assert.Equal(3, log.Length);
        Assert.Equal(folder + "/", log[0]);
        Assert.Matches(@"^\d{4}/\d\d/\d\d \d\d:\d\d:\d\d\.\d{3}-C:\\WINDOWS\\.*\\RegAsm NorneTra\.dll /register", log[1]);
        Assert.Matches(@"^\d{4}/\d\d/\d\d \d\d:\d\d:\d\d\.\d{3}-C:\\WINDOWS\\.*\\RegAsm  NorneTra\.dll /tlb:", log[2]);
        Assert.Contains("would register the COM types of " + folder + "/NorneTra.dll", output);
        Assert.Matches(new Regex("would export the type library \\w+\\.tlb from " + Regex.Escape(folder)), output);
    }
}
