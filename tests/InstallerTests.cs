using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

public class InstallerTests : IDisposable
{
    /// <summary>
    /// Each test gets its own temp tree, and Dispose deletes it.
    /// </summary>
    readonly string root = Path.Combine(Path.GetTempPath(), "ocean-ca-" + Guid.NewGuid().ToString("N"));
    readonly string targetDir, moduleDir, config;

    public InstallerTests()
    {
        string sample = Path.Combine(Path.GetDirectoryName(typeof(InstallerTests).Assembly.Location), "sample");
        foreach (string file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
        {
            // The sample tree beside the test assembly is copied with its relative paths kept.
            string to = root + file.Substring(sample.Length);
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            File.Copy(file, to);
        }
        targetDir = Path.Combine(root, "Petrel", "Extensions", "Alsator");
        moduleDir = Path.Combine(root, "modules");
        Directory.CreateDirectory(moduleDir);
        config = Path.Combine(root, "Petrel", "petrel.exe.config");
    }

    public void Dispose()
    {
        Directory.Delete(root, true);
    }

    int Run(string action)
    {
        // The exit code is 0 on success and 1 when installation fails.
        return MsiHost.Main(new[] { action, "TARGETDIR=" + targetDir, "TARGETVERSION=2014", "MODULEDIR=" + moduleDir,
            "PRODUCTCODE={0D6C5A49}", "PRODUCTNAME=INPEFA", "VERSION=2014.1" });
    }

    XElement Ocean() { return XDocument.Load(config).Root.Element("oceanConfiguration"); }

    string ProbingPath()
    {
        // Single requires exactly one probing element in the assembly binding namespace.
        return XDocument.Load(config).Descendants(XName.Get("probing", "urn:schemas-microsoft-com:asm.v1")).Single().Attribute("privatePath").Value;
    }

    [Fact]
    public void InstallRegistersByHandAndUninstallTakesItOut()
    {
        Assert.Equal(0, Run("install"));
        XElement module = Ocean().Descendants("add").Single(e => (string)e.Attribute("moduleType") == "Alsator.Ocean.InpefaModule, AlsatorOcean");
        Assert.Equal("Alsator", (string)module.Parent.Parent.Attribute("trustName"));
        Assert.Equal("INPEFA Log Transform", (string)module.Attribute("name"));
        Assert.Equal("0b4443e5b3c96d95", (string)Ocean().Element("moduleTrusts").Element("add").Attribute("publicKeyToken"));
        // Install adds Extensions\Alsator to the probing path, and uninstall takes it back to
        // "Extensions".
        Assert.Equal(@"Extensions;Extensions\Alsator", ProbingPath());
        // Install keeps a .bak copy of the config before changing it.
        Assert.NotEmpty(Directory.GetFiles(Path.GetDirectoryName(config), "petrel.exe.config.*.bak"));
        string log = Directory.GetFiles(moduleDir, "*.InstallLog").Single();
        Assert.StartsWith("Alsator.Ocean.InpefaModule.2014.1.", Path.GetFileName(log));

        Assert.Equal(0, Run("uninstall"));
        Assert.DoesNotContain(Ocean().Descendants("add"), e => e.Attribute("moduleType") != null);
        Assert.Empty(Ocean().Element("moduleTrusts").Elements());
        Assert.Equal("Extensions", ProbingPath());
        Assert.StartsWith("Module Uninstallation Log File", File.ReadAllText(Directory.GetFiles(moduleDir, "*.UninstallLog").Single()));
    }

    [Fact]
    public void ModuleNotRegisteredByDefaultIsTakenOutOnInstall()
    {
        Assert.Equal(0, Run("install"));
        string xml = Path.Combine(targetDir, "InstallModule.xml");
        // With isRegisterDefault false, a second install removes the registration the first one
        // made.
        File.WriteAllText(xml, File.ReadAllText(xml).Replace("isRegisterDefault=\"true\"", "isRegisterDefault=\"false\""));
        Assert.Equal(0, Run("install"));
        Assert.DoesNotContain(Ocean().Descendants("add"), e => e.Attribute("moduleType") != null);
    }

    [Fact]
    public void PluginEntryFailsWithoutPluginManagerAndRollsBack()
    {
        File.WriteAllText(Path.Combine(targetDir, "PluginInstallInfo.xml"),
            "<PluginInstallInfo><Scope>AllUsers</Scope><Plugins><Plugin Id='p1'><Name>INPEFA</Name><PipFilePath>inpefa.pip</PipFilePath></Plugin></Plugins></PluginInstallInfo>");
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        // Console output is captured to check the failure text and restored in finally even when
        // the assertion fails.
        Console.SetOut(output);
        try
        {
            Assert.Equal(1, Run("install"));
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("PluginManager failed to install 'INPEFA'", output.ToString());
        // The failed install leaves no module registered in the config.
        Assert.DoesNotContain(Ocean().Descendants("add"), e => e.Attribute("moduleType") != null);
    }
}
