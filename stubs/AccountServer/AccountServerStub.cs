// Stand-in for the publisher's account web API: listens on 127.0.0.1 with an HttpListener and
// answers every request (the SMS-code request act=5, the password-reset POST act=6) with
// {"s":"<status>"} (and, for 6000 on a reset, the account as "d"); the status is the one it is
// started with. It prints each request as "ACCOUNT <path> <form>". It has no account logic.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

public class AccountServerStub
{
    readonly HttpListener listener = new HttpListener();
    public string Status;
    public int Port { get; private set; }

    /// <summary>Every request received, as "path form".</summary>
    public readonly ConcurrentQueue<string> Received = new ConcurrentQueue<string>();

    public AccountServerStub(string status) { Status = status; }

    public void Start(int port)
    {
        Port = port;
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Stop() { listener.Close(); }

    void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext ctx;
            try { ctx = listener.GetContext(); } catch (Exception) { return; }
            string form = new StreamReader(ctx.Request.InputStream).ReadToEnd();
            string line = ctx.Request.Url.PathAndQuery + " " + form;
            Received.Enqueue(line);
            Console.WriteLine("ACCOUNT " + line);
            string name = System.Web.HttpUtility.ParseQueryString(form)["name"] ?? string.Empty;
            string reply = "{\"s\":\"" + Status + "\"" + (Status == "6000" && ctx.Request.Url.Query.Contains("act=6")
                ? ",\"d\":{\"uname\":\"" + name + "\",\"uid\":\"10001\"}" : string.Empty) + "}";
            byte[] body = Encoding.UTF8.GetBytes(reply);
            ctx.Response.ContentType = "application/json";
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }
    }

    public static int Main(string[] args)
    {
        int port = 7102;
        string status = "6000";
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--port")
                port = int.Parse(args[i + 1]);
            else if (args[i] == "--status")
                status = args[i + 1];
        }
        new AccountServerStub(status).Start(port);
        Console.WriteLine("account server stand-in on 127.0.0.1:" + port + ", status " + status);
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }
}
