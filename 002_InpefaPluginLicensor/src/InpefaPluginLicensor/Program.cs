using System;
using System.Windows.Forms;

namespace InpefaPluginLicensor
{
    static class Program
    {
    /// <summary>
    /// Der Haupteinstiegspunkt für die Anwendung.
    /// </summary>
    [STAThread]
    static void Main()
    {
            bool showForm = true;

            CommandLineParser clParser = new CommandLineParser();
            // Any session type other than the two commander types goes straight to the main form.
            CommandLineParser.SessionType sessionType = clParser.GetSessionType();


            // Wenn CodeMeter Commander 2.11 oder höher eine Session startet (also
            // unseren Host shadowcopien läßt und dann startet, sind wir ggf. informiert
            // daß als Sessiontype ein anderer gewünscht ist, als wir (vorerst) unterstützen.
            // (Hintergrund: Falls auch GUI angefordert wurde, der CodeMeter Commander
            // beendet aber die Session aus irgendwelchem Grund, vermutlich ist bei diesem
            // der GUI noch nicht implementiert)
            if (sessionType == CommandLineParser.SessionType.STARTED_BY_COMMANDER_WITH_GUI ||
                sessionType == CommandLineParser.SessionType.STARTED_BY_COMMANDER_HIDDEN)
            {
                // The session UUID is recorded for both commander types. A session with GUI then
                // still opens the main form below.
                AppSystem.SetSessionStartedByCommander(clParser.GetSessionUuid());

                if (sessionType == CommandLineParser.SessionType.STARTED_BY_COMMANDER_HIDDEN)
                {
                    // Es muß die Hidden Session auf den Weg gebracht werden.
                    // Wichtig: In der Hidden Session muß die Anwendung unterdrückt
                    // werden. Die AppSystem.* Methoden sind alle auch ohne GUI-Form
                    // verwendungsfähig.
                    // try/catch, für den Fall, dass der Host selbst nicht richtig funktioniert
                    try {
                        AppSystem.Init();
                    } catch(Exception)
                    {
                        // If Init or Term throws, the process exits with code -1 and no form is
                        // shown.
                        Environment.Exit(-1);
                    }
                    AppSystem.RunHidden();
                    // try/catch, für den Fall, dass der Host selbst nicht richtig funktioniert
                    try
                    {
                        AppSystem.Term();
                    }
                    catch (Exception)
                    {
                        Environment.Exit(-1);
                    }
                    // The hidden path never shows the main form.
                    showForm = false;
                }
            }

            if (showForm)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new FormMain());
            }
        }
    }
}
