/*
 * Exercises the licensor side: encrypted prefs files, command-line session parsing, the mapping of
 * gateway answers to return types, ticket rules, proxy credentials, activation steps, the wizard
 * pages and a hidden licensor run. A local Gateway helper stands in for the licence server and
 * records each request path, so tests can check both what was asked and how often. Tests share the
 * prefs file under CommonApplicationData and the static AppSystem state, so parallel runs are
 * turned off. Each test gets its own temporary folder, and Dispose terminates AppSystem and runs
 * pending finalizers before that folder is deleted.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Alsator.Utils;
using Alsator.Wibu;
using InpefaPluginLicensor;
using WibuLcGatewayApi;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LicensorTests : IDisposable
{
    /// <summary>
    /// Unique per test instance, so files written by one test never meet another test's files;
    /// Dispose removes it recursively.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "licensor-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Prefs file of the licensor application itself, read back by SavedPrefs after a separate
    /// licensor process has written it.
    /// </summary>
    static readonly string prefsFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
        + @"\Alsator International\InpefaPluginLicensor\InpefaPluginLicensor.info";

    public LicensorTests()
    {
        Directory.CreateDirectory(dir);
        // Starts every test with a gateway URL from FreeUrl, which
        // NothingListeningIsServerNotFound shows to answer ServerNotFound, so no test reaches a
        // real server by accident.
        UseGateway(Gateway.FreeUrl());
    }

    public void Dispose()
    {
        // Term is only called after Init has run, since some tests never start AppSystem.
        if (AppSystem.IsInit())
            Term();
        // Runs even when AppSystem was never started, because prefs objects created directly by a
        // test also have finalizers that write files.
        Settle();
        Directory.Delete(dir, true);
    }

    /// <summary>PrefsFile's finalizer saves the file again: let it run now, not while another test reads.</summary>
    static void Settle()
    {
        GC.Collect();
        GC.WaitForPendingFinalizers();
    }

    static void Term()
    {
        AppSystem.Term();
        // Termination can drop the last reference to the app prefs, so their finalizer is run here
        // before the next Init reads the same file.
        Settle();
    }

    static void UseGateway(string url)
    {
        // Changes the setting in memory only; AppSystem calls made afterwards in the same test use
        // this URL.
        InpefaPluginLicensor.Properties.Settings.Default["GatewayServer"] = url;
    }

    static string SavedPrefs()
    {
        // Decrypts with the same SimpleAES the prefs class uses, giving the XML text so tests can
        // search it for saved elements.
        return new SimpleAES().Decrypt(File.ReadAllBytes(prefsFile));
    }

    /// <summary>
    /// Progress sink that keeps every appended line, letting tests search the activation log as
    /// plain text; Update does nothing because no window has to repaint.
    /// </summary>
    class TextProgProv : ProgProv
    {
        public StringBuilder Text = new StringBuilder();
        public override void ClearText() { Text.Clear(); }
        public override void AppendText(string txt) { Text.AppendLine(txt); }
        public override void Update() { }
    }

    [Fact]
    public void PrefsAreSavedEncryptedAndReadBack()
    {
        // The "sub" folder does not exist yet, so a successful Save here also shows that missing
        // folders are created.
        string file = Path.Combine(dir, "sub", "prefs.info");
        InpefaPluginLicensorPrefs prefs = new InpefaPluginLicensorPrefs(file, "prefs_root", true);
        prefs.WriteWibuTicket("ABCDE-FGHIJ");
        prefs.WriteWibuCmContainer("130-1234567");
        prefs.WriteCredentials(new NetworkCredential("proxyuser", "secret"));
        prefs.WriteHiddenSessionMessage("ERROR: first");
        prefs.Save();
        // The ticket must not appear in the raw bytes, proving the file is stored encrypted rather
        // than as plain XML.
        Assert.DoesNotContain("ABCDE", Encoding.UTF8.GetString(File.ReadAllBytes(file)));
        Assert.StartsWith("<prefs_root version=\"1\">", new SimpleAES().Decrypt(File.ReadAllBytes(file)));

        InpefaPluginLicensorPrefs read = new InpefaPluginLicensorPrefs(file, "prefs_root", true);
        Assert.Equal("ABCDE-FGHIJ", read.ReadWibuTicket());
        Assert.Equal("130-1234567", read.ReadWibuCmContainer());
        Assert.Equal("proxyuser", read.ReadProxyCredential().UserName);
        Assert.Equal("secret", read.ReadProxyCredential().Password);
        // A prefs object for a file that does not exist yet reads an empty ticket rather than
        // failing.
        Assert.Equal("", new InpefaPluginLicensorPrefs(Path.Combine(dir, "new.info"), "prefs_root", true).ReadWibuTicket());
    }

    /// <summary>
    /// NoInlining keeps the prefs object local to this frame, so once the call returns nothing in
    /// the test refers to it and the garbage collector can finalize it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void WriteTicketAndDrop(string file, string ticket, bool save)
    {
        InpefaPluginLicensorPrefs prefs = new InpefaPluginLicensorPrefs(file, "prefs_root", true);
        prefs.WriteWibuTicket(ticket);
        if (save)
            prefs.Save();
    }

    [Fact]
    public void CollectedPrefsNeitherOverwriteANewerSaveNorEndTheProcess()
    {
        string file = Path.Combine(dir, "prefs.info");
        // Saved and dropped: its finalizer, run later by Settle, would rewrite the file with
        // OLD-TICKET if it saved stale state.
        WriteTicketAndDrop(file, "OLD-TICKET", true);
        InpefaPluginLicensorPrefs newer = new InpefaPluginLicensorPrefs(file, "prefs_root", true);
        newer.WriteWibuTicket("NEW-TICKET");
        newer.Save();
        // A file stands where the folder of these prefs would have to be made.
        File.WriteAllText(Path.Combine(dir, "blocked"), "");
        WriteTicketAndDrop(Path.Combine(dir, "blocked", "prefs.info"), "LOST-TICKET", false);
        Settle();
        Assert.Equal("NEW-TICKET", new InpefaPluginLicensorPrefs(file, "prefs_root", true).ReadWibuTicket());
        // Keeps newer reachable until after the read, so its own finalizer cannot run during
        // Settle and mask what the older object did.
        GC.KeepAlive(newer);
    }

    [Fact]
    public void DamagedPrefsFileIsReportedNotFound()
    {
        string file = Path.Combine(dir, "damaged.info");
        // Plain XML without encryption cannot be decrypted, and the constructor reports this with
        // the same message as a missing file.
        File.WriteAllBytes(file, Encoding.UTF8.GetBytes("<prefs_root version=\"1\" />"));
        Exception ex = Assert.Throws<Exception>(() => new InpefaPluginLicensorPrefs(file, "prefs_root", true));
        Assert.Equal("Configuration file \"" + file + "\" not found.", ex.Message);
    }

    [Theory]
    [InlineData("<other version=\"1\" />", "Root XML node \"prefs_root\" is missing")]
    [InlineData("<prefs_root />", "has no \"version\" attribute")]
    [InlineData("<prefs_root format=\"1\" />", "has no \"version\" attribute")]
    [InlineData("<prefs_root version=\"one\" />", "Invalid version number 0")]
    [InlineData("<prefs_root version=\"2\" />", null)]
    public void PrefsVersionIsChecked(string xml, string error)
    {
        string file = Path.Combine(dir, "version.info");
        File.WriteAllBytes(file, new SimpleAES().Encrypt(xml));
        Exception ex = Record.Exception(() => new InpefaPluginLicensorPrefs(file, "prefs_root", true));
        if (error == null)
            Assert.Null(ex);
        else
            Assert.Contains(error, ex.Message);
    }

    [Theory]
    [InlineData("", "STARTED_BY_USER", false)]
    [InlineData("/commander:gui /session:6f9c1f3e-8d2a-4c43-9a55-2f1b0a0b7a11", "STARTED_BY_COMMANDER_WITH_GUI", true)]
    [InlineData("/session:6f9c1f3e-8d2a-4c43-9a55-2f1b0a0b7a11 /Commander:Hidden", "STARTED_BY_COMMANDER_HIDDEN", true)]
    [InlineData("/commander:hidden /session:not-a-guid", "STARTED_BY_COMMANDER_HIDDEN", false)]
    public void CommandLineGivesSessionTypeAndId(string args, string type, bool hasUuid)
    {
        // Arguments are split on spaces with empty entries dropped, so an empty string gives no
        // arguments at all.
        CommandLineParser parser = new CommandLineParser(args.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        Assert.Equal(type, parser.GetSessionType().ToString());
        // Switch names and values match regardless of case and order; a session value that is not
        // a GUID yields Guid.Empty, while the session type is still read.
        Assert.Equal(hasUuid ? new Guid("6f9c1f3e-8d2a-4c43-9a55-2f1b0a0b7a11") : Guid.Empty, parser.GetSessionUuid());
    }

    [Theory]
    [InlineData(200, "{\"ReturnMessage\":{\"ReturnCode\":0},\"Result\":{}}", JsonReturnType.Ok)]
    [InlineData(200, "{\"ReturnMessage\":{\"ReturnCode\":403046401},\"Result\":{}}", JsonReturnType.ServerError)]
    [InlineData(200, "{\"ReturnMessage\":{\"ReturnCode\":17,\"ErrorText\":\"Ticket unknown\"}}", JsonReturnType.ClientError)]
    [InlineData(200, "{\"Result\":{}}", JsonReturnType.ServerFormatError)]
    [InlineData(200, "<html>not json</html>", JsonReturnType.ServerFormatError)]
    [InlineData(503, "", JsonReturnType.TemporarilyUnreachable)]
    [InlineData(407, "", JsonReturnType.ProxyAuthenticationRequired)]
    public void GatewayAnswersMapToReturnTypes(int status, string body, JsonReturnType expected)
    {
        using (Gateway gateway = new Gateway().Answer(status, body))
        {
            JsonGetTicketInformation info;
            Assert.Equal(expected, JsonCall.GetTicketInformation("T1-T2", gateway.Url, out info));
            // Exactly one request is made per call, whatever the outcome, and the language is
            // always sent as en.
            Assert.Equal("getTicketInformation.php?id=T1-T2&lang=en", gateway.Requests.Single());
            if (expected == JsonReturnType.ClientError)
                Assert.Equal("Ticket unknown", info.ReturnMessage.ErrorText);
        }
    }

    [Fact]
    public void NothingListeningIsServerNotFound()
    {
        JsonGetTicketInformation info;
        Assert.Equal(JsonReturnType.ServerNotFound, JsonCall.GetTicketInformation("T1", Gateway.FreeUrl(), out info));
        // When the server cannot be reached, the out parameter is left null, so callers must check
        // the return type before using it.
        Assert.Null(info);
    }

    [Theory]
    [InlineData(false, new uint[] { 6000010, 100010 }, "Different FirmCodes")]
    [InlineData(false, new uint[0], "No FirmCode in Ticket found")]
    [InlineData(true, new uint[] { 6000010 }, "Activation not possible")]
    [InlineData(false, new uint[] { 6000010, 6000010 }, null)]
    public void TicketInfoRules(bool blocked, uint[] firmCodes, string error)
    {
        using (Gateway gateway = new Gateway().Ok(Gateway.Ticket(blocked, firmCodes)))
        {
            UseGateway(gateway.Url);
            AppSystem.Init();
            JsonGetTicketInformation info;
            CmContainerTypeDetails details = null;
            Exception ex = Record.Exception(() => AppSystem.GetTicketInfo("T1", out info, out details));
            if (error == null)
            {
                Assert.Null(ex);
                Assert.Equal(6000010u, details.FirmCode);
                Assert.Equal("1000", details.CodeMeterActId);
            }
            else
            {
                Assert.IsType<WibuException>(ex);
                Assert.Contains(error, ex.Message);
                Assert.Null(details);
            }
        }
    }

    [Fact]
    public void ProxyAuthenticationAsksOnceAndTheCredentialIsKept()
    {
        // The first request gets 407, which makes the licensor ask for proxy credentials; the
        // retry gets the ticket, giving two requests in all.
        using (Gateway gateway = new Gateway().Answer(407, "").Ok(Gateway.Ticket(false, 6000010)))
        using (Timer timer = new Timer { Interval = 100 })
        {
            UseGateway(gateway.Url);
            AppSystem.Init();
            int asked = 0;
            timer.Tick += delegate
            {
                // Copied with ToArray before the loop, because closing a form while enumerating
                // Application.OpenForms would change the collection.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f is Alsator.Gui.FormProxyCredential).ToArray())
                {
                    asked++;
                    TextBox[] boxes = form.Controls.OfType<TextBox>().ToArray();
                    // The first two text boxes in control order are taken as user name and
                    // password.
                    boxes[0].Text = "proxyuser";
                    boxes[1].Text = "secret";
                    form.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
            JsonGetTicketInformation info;
            CmContainerTypeDetails details;
            AppSystem.GetTicketInfo("T1", out info, out details);
            timer.Stop();
            Assert.Equal(1, asked);
            Assert.Equal(2, gateway.Requests.Count);

            Term();
            // Reinitializing after Term shows the credential was saved and is loaded back into
            // Communication.proxyCredential.
            AppSystem.Init();
            Assert.Equal("proxyuser", ((NetworkCredential)Communication.proxyCredential).UserName);
            Assert.Equal("secret", ((NetworkCredential)Communication.proxyCredential).Password);
            // Resets the stored proxy credential, because the app prefs file is shared with the
            // other tests.
            AppSystem.GetAppPrefs().WriteCredentials(new NetworkCredential("", ""));
        }
    }

    [Fact]
    public void ActivationStopsAtTheFirstRefusedStep()
    {
        // First answer delivers a licence information file and the second refuses; each
        // DoActivation call below consumes at most one of them.
        using (Gateway gateway = new Gateway().Ok("{\"licenseInformationFile\":\"AAEC\"}")
            .Answer(200, "{\"ReturnMessage\":{\"ReturnCode\":5,\"ErrorText\":\"No licence left\"}}"))
        {
            UseGateway(gateway.Url);
            TextProgProv progress = new TextProgProv();
            // Getting the file succeeds but registering it fails, and the remote-context step
            // after it never runs.
            Assert.False(AppSystem.DoActivation("T1", 6000010, "", "11", true, "1000", progress));
            Assert.Contains("Action: Registering License Information File - ERROR.", progress.Text.ToString());
            Assert.DoesNotContain("Remote Context", progress.Text.ToString());

            // The DoesNotContain check holds only if each run clears the progress text first;
            // otherwise the first run's Registering line would still be present.
            Assert.False(AppSystem.DoActivation("T1", 6000010, "", "11", true, "1000", progress));
            Assert.Contains("Action: Getting License Information File - ERROR.", progress.Text.ToString());
            Assert.Contains("Server reports: No licence left", progress.Text.ToString());
            Assert.DoesNotContain("Registering", progress.Text.ToString());

            // With a container given, activation fails at the remote-context step before any
            // gateway request, as the request count stays at 2.
            Assert.False(AppSystem.DoActivation("T1", 6000010, "130-1234567", "11", false, "1000", progress));
            Assert.Contains("Action: Getting Remote Context File - ERROR.", progress.Text.ToString());
            Assert.Equal(2, gateway.Requests.Count);
        }
    }

    [Fact]
    public void LicenseTypeRangesAndDistinctFirmCodes()
    {
        // The asserted boundaries give: below 5000 a dongle, 5000 to 99999 an act licence, 100000
        // to 4999999 a dongle, and 5000000 and above an act licence.
        Assert.Equal(WibuLcGatewayApi.CodeMeter.CmContainerType.CmActLicense, new CmContainerTypeDetails(5000000, "").getLicenseType());
        Assert.Equal(WibuLcGatewayApi.CodeMeter.CmContainerType.CmDongle, new CmContainerTypeDetails(4999999, "").getLicenseType());
        Assert.Equal(WibuLcGatewayApi.CodeMeter.CmContainerType.CmDongle, new CmContainerTypeDetails(100000, "").getLicenseType());
        Assert.Equal(WibuLcGatewayApi.CodeMeter.CmContainerType.CmActLicense, new CmContainerTypeDetails(99999, "").getLicenseType());
        Assert.Equal(WibuLcGatewayApi.CodeMeter.CmContainerType.CmActLicense, new CmContainerTypeDetails(5000, "").getLicenseType());
        Assert.Equal(WibuLcGatewayApi.CodeMeter.CmContainerType.CmDongle, new CmContainerTypeDetails(4999, "").getLicenseType());

        JsonGetTicketInformation ticket = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<JsonGetTicketInformation>(
            "{\"Result\":{\"ticketLicense\":[{\"licensingSystem\":[{\"firmCode\":6000010,\"activationScheme\":[{\"cmActId\":\"1000\"}]},{\"firmCode\":6000010,\"activationScheme\":[{\"cmActId\":\"1000\"},{\"cmActId\":\"2000\"}]}]},"
            + "{\"licensingSystem\":[{\"firmCode\":6000010,\"activationScheme\":[{\"cmActId\":\"1000\"}]},{\"firmCode\":100010}]}]}}");
        // Duplicate firm code and act id pairs are dropped across all ticket licences; a licensing
        // system with two activation schemes, or none as with 100010, yields an entry without an
        // act id.
        Assert.Equal(new[] { "6000010/1000", "6000010/", "100010/" }, JsonHelper.getFirmCodes(ticket).Select(d => d.FirmCode + "/" + d.CodeMeterActId));
    }

    [Fact]
    public void WizardLoadsTheTicketAndShowsTheRefusedActivation()
    {
        using (Gateway gateway = new Gateway().Ok(Gateway.Ticket(false, 6000010)).Ok("{\"licenseInformationFile\":\"AAEC\"}"))
        {
            UseGateway(gateway.Url);
            FormMain welcome = new FormMain();
            welcome.Show();
            welcome.btnNext.PerformClick();
            Assert.True(FormMain.EnterTicket.Visible);
            FormMain.EnterTicket.edTicket1.Text = "ABCDE";
            FormMain.EnterTicket.edTicket5.Text = "VWXYZ";
            FormMain.EnterTicket.btnNext.PerformClick();
            FormChooseLicenses choose = (FormChooseLicenses)FormMain.EnterTicket.NextForm;
            Assert.True(choose.Visible);
            // Empty middle fields of the ticket are kept as empty parts, so five fields joined
            // with dashes give four dashes between ABCDE and VWXYZ.
            Assert.Equal("getTicketInformation.php?id=ABCDE----VWXYZ&lang=en", gateway.Requests[0]);
            Assert.True(choose.btnNext.Enabled);

            choose.btnNext.PerformClick();
            Assert.True(FormMain.Activating.Visible);
            // The second gateway answer gives a file whose registration fails, so the wizard
            // reaches the activation page with the error shown and Back offered.
            Assert.Contains("Action: Registering License Information File - ERROR.", FormMain.Activating.edOutline.Text);
            Assert.True(FormMain.Activating.btnBack.Visible);
            FormMain.Activating.btnCancel.PerformClick();
            Assert.True(FormMain.Activating.CloseForm.Visible);
            // Pages are not closed by the wizard flow in this test, so each one is disposed
            // explicitly to release its window.
            foreach (FormTemplate page in new FormTemplate[] { welcome, FormMain.EnterTicket, choose, FormMain.Activating, FormMain.Activating.CloseForm })
                page.Dispose();
        }
    }

    [Fact]
    public void HiddenSessionRunsWithoutWindowAndSavesItsMessages()
    {
        // Clears any saved ticket before launching, so the hidden run must report an unknown
        // ticket.
        Gateway.PointLicensorHere();
        AppSystem.Init();
        AppSystem.GetAppPrefs().WriteWibuTicket("");
        Term();
        // Runs the licensor executable as its own process in a hidden session with a fresh session
        // GUID; its messages can only be seen through the prefs file it saves.
        System.Diagnostics.Process licensor = System.Diagnostics.Process.Start(typeof(AppSystem).Assembly.Location,
            CommandLineParser.HiddenSessionArgument + " " + CommandLineParser.SessionUuidArgument + Guid.NewGuid());
        // Waits up to 60 seconds; a hidden session must end by itself with exit code 0 even when
        // the server cannot be found.
        Assert.True(licensor.WaitForExit(60000));
        Assert.Equal(0, licensor.ExitCode);
        string prefs = SavedPrefs();
        Assert.Contains("<message>ERROR: Ticket number unknown.</message>", prefs);
        Assert.Contains("<message>ERROR: " + AppSystem.GetDescription(JsonReturnType.ServerNotFound) + "</message>", prefs);
    }
}
