/*
 * Covers the Ocean installer helpers: reading the install scope and the plugin list from an
 * install info XML document, and deciding whether a templog file name matches a registered module
 * of a configuration. The plugin-info tests show that the scope comes from the root's first child
 * node and that plugins come from the root's last child element. The templog test shows that
 * matching is exact and case-sensitive.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using OceanCA;
using Xunit;

public class OceanCATests
{
    [Fact]
    public void PluginHelperReadsScopeFromFirstNodeAndPluginsFromLastNode()
    {
        // The Plugin inside Other is a decoy: only the last child, Plugins, is read, so N0 never
        // appears in the result.
        XDocument info = XDocument.Parse("<Info><Scope>AllUsers</Scope><Other><Plugin Id='x'><Name>N0</Name><PipFilePath>a.pip</PipFilePath></Plugin></Other>"
            + "<Plugins><Plugin Id='p1'><Name>INPEFA</Name><PipFilePath>c:\\x\\inpefa.pip</PipFilePath></Plugin><Plugin><Name>Two</Name><PipFilePath>b.pip</PipFilePath></Plugin></Plugins></Info>");
        Assert.Equal("AllUsers", PluginHelper.GetPluginInstallScope(info));
        PluginInstallInfo[] plugins = PluginHelper.GetPluginInstallInfo(info).ToArray();
        Assert.Equal(new[] { "INPEFA", "Two" }, plugins.Select(p => p.PluginName));
        Assert.Equal("p1", plugins[0].PluginId);
        // A Plugin without an Id attribute gives a null PluginId rather than an error.
        Assert.Null(plugins[1].PluginId);
        Assert.Equal("c:\\x\\inpefa.pip", plugins[0].PipFilePath);

        XDocument commentFirst = XDocument.Parse("<Info><!-- scope --><Scope>AllUsers</Scope><Plugins /></Info>");
        // The scope is read from the first child node, so a leading XML comment makes it empty
        // even though a Scope element follows.
        Assert.Equal("", PluginHelper.GetPluginInstallScope(commentFirst));
    }

    [Fact]
    public void PluginWithoutPipFilePathFails()
    {
        XDocument info = XDocument.Parse("<Info><Scope /><Plugins><Plugin Id='p1'><Name>INPEFA</Name></Plugin></Plugins></Info>");
        // ToArray forces the enumeration, and the missing PipFilePath only raises an exception
        // once that plugin is read.
        Assert.Throws<InvalidOperationException>(() => PluginHelper.GetPluginInstallInfo(info).ToArray());
    }

    [Fact]
    public void TemplogNameMatchesRegistrationStringOfFirstModule()
    {
        Configuration config = new Configuration();
        config.Modules.Add(new Module("Alsator.Ocean.InpefaModule, AlsatorOcean", Trust.Default, "INPEFA", false));
        config.Modules.Add(new Module("Alsator.Ocean.InpefaModule, Other", Trust.Default));
        config.Modules.Add(new Module("Alsator.Ocean.Second, AlsatorOcean", Trust.Default));
        // The Inpefa module's name with a directory in front does not match.
        Assert.False(config.IsRegisterModuleByTemplogName(@"c:\dir\Alsator.Ocean.InpefaModule.templog"));
        Assert.True(config.IsRegisterModuleByTemplogName("Alsator.Ocean.Second.templog"));
        // The extension is compared case-sensitively, and a shortened type name does not match by
        // prefix.
        Assert.False(config.IsRegisterModuleByTemplogName("Alsator.Ocean.Second.TEMPLOG"));
        Assert.False(config.IsRegisterModuleByTemplogName("Alsator.Ocean.Sec.templog"));
        Assert.False(config.IsRegisterModuleByTemplogName(null));
    }
}
