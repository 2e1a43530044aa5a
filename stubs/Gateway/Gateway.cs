// Stand-in for the licence gateway server (the licensor's GatewayServer setting), which cannot be had
// here. Like any stand-in for a licence server it refuses every request: each script that the
// licensor posts under the base address gets the gateway's JSON return message with a non-zero
// ReturnCode and an ErrorText, never Ok, ticket information or licences. It prints one line per
// request, the script name.
// Gateway <base address>, for example Gateway http://127.0.0.1:8086/
using System;
using System.IO;
using System.Net;
using System.Text;

static class Gateway
{
    static int Main(string[] args)
    {
        if (args.Length != 1)
        {
            Console.WriteLine("Usage: Gateway <base address>, for example http://127.0.0.1:8086/");
            return 2;
        }

        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(args[0]);
        listener.Start();
        Console.WriteLine("Licence gateway stand-in at " + args[0] + ": every request is refused.");
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            new StreamReader(context.Request.InputStream).ReadToEnd();
            Console.WriteLine(Path.GetFileName(context.Request.Url.AbsolutePath));
            // ReturnCode 1 is a refusal of the client's data (ClientError in the licensor), not a
            // server error.
            byte[] body = Encoding.UTF8.GetBytes("{\"ReturnMessage\":{\"ReturnCode\":1,\"ErrorText\":\"Request refused: the ticket is unknown to this gateway.\"}}");
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
