using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>
/// A licence gateway on 127.0.0.1 for the tests: it answers each request with the next queued
/// (status, body) and records the script names and form bodies it was sent.
/// </summary>
class Gateway : IDisposable
{
    public readonly string Url;
    public readonly List<string> Requests = new List<string>();
    readonly Queue<KeyValuePair<int, string>> answers = new Queue<KeyValuePair<int, string>>();
    readonly HttpListener listener = new HttpListener();

    public static string FreeUrl()
    {
        // Port 0 lets the system pick a free port. The probe is stopped so that the port is free
        // to bind again.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return "http://127.0.0.1:" + port + "/";
    }

    /// <summary>Points the licensor's config file beside the tests at 127.0.0.1, where nothing answers.</summary>
    public static void PointLicensorHere()
    {
        // Every <value> in the config beside the assembly is overwritten with a fresh loopback URL
        // on which nothing listens.
        string config = typeof(InpefaPluginLicensor.AppSystem).Assembly.Location + ".config";
        File.WriteAllText(config, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(config), "<value>[^<]*</value>", "<value>" + FreeUrl() + "</value>"));
    }

    public Gateway()
    {
        Url = FreeUrl();
        listener.Prefixes.Add(Url);
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public Gateway Answer(int status, string body)
    {
        lock (answers) answers.Enqueue(new KeyValuePair<int, string>(status, body));
        return this;
    }

    public Gateway Ok(string result)
    {
        // ReturnCode 0 with an empty ErrorText wraps the given result.
        return Answer(200, "{\"ReturnMessage\":{\"ReturnCode\":0,\"ErrorText\":\"\"},\"Result\":" + result + "}");
    }

    void Serve()
    {
        // Dispose closes the listener, so GetContext throws and the empty catch ends the thread.
        try
        {
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                KeyValuePair<int, string> answer;
                lock (answers)
                {
                    Requests.Add(context.Request.Url.AbsolutePath.TrimStart('/') + "?" + body);
                    // When no answer is queued, the reply is status 500 with an empty body.
                    answer = answers.Count > 0 ? answers.Dequeue() : new KeyValuePair<int, string>(500, "");
                }
                context.Response.StatusCode = answer.Key;
                byte[] data = Encoding.UTF8.GetBytes(answer.Value);
                context.Response.OutputStream.Write(data, 0, data.Length);
                context.Response.Close();
            }
        }
        catch (Exception)
        {
        }
    }

    public void Dispose()
    {
        listener.Close();
    }

    /// <summary>A ticket answer with one licence per firm code.</summary>
    public static string Ticket(bool blocked, params uint[] firmCodes)
    {
        StringBuilder licences = new StringBuilder();
        // Licence ids count up from 11, one per firm code, with a comma before every one but the
        // first.
        for (int i = 0; i < firmCodes.Length; i++)
            licences.AppendFormat("{0}{{\"ticketLicenseId\":{1},\"name\":\"INPEFA Plug-in\",\"canBeActivated\":true,\"licensingSystem\":[{{\"firmCode\":{2},\"activationScheme\":[{{\"cmActId\":\"1000\"}}]}}]}}",
                i > 0 ? "," : "", 11 + i, firmCodes[i]);
        return "{\"tempBlocked\":" + (blocked ? "true" : "false") + ",\"ticketLicense\":[" + licences + "]}";
    }
}
