// Stand-in for the game server: it listens on 127.0.0.1, sends the messages listed in a JSON file
// ([{"msg": "MSGS2C_HIDEUI", "fields": {"hide": 1}}, ...]) to each client that connects, and prints
// every frame it receives as the message's name and fields. It has no game logic.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

public class GameServerStub
{
    static readonly JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true };

    TcpListener listener;
    readonly List<byte[]> frames = new List<byte[]>();
    readonly List<TcpClient> clients = new List<TcpClient>();

    /// <summary>Every message received, as "NAME {fields}".</summary>
    public readonly ConcurrentQueue<string> Received = new ConcurrentQueue<string>();

    public int Port { get; private set; }

    /// <summary>Makes the frames of the listed messages, in order.</summary>
    public GameServerStub(string messagesJson)
    {
        if (string.IsNullOrWhiteSpace(messagesJson))
            return;
        foreach (JsonNode item in JsonNode.Parse(messagesJson).AsArray())
        {
            Type type = typeof(MySerializer).Assembly.GetType(item["msg"].GetValue<string>(), true);
            JsonNode fields = item["fields"];
            object msg = fields == null ? Activator.CreateInstance(type) : fields.Deserialize(type, json);
            frames.Add(MySerializer.Serialize(msg));
        }
    }

    public void Start(int port)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        new Thread(AcceptLoop) { IsBackground = true }.Start();
    }

    public void Stop()
    {
        listener.Stop();
        lock (clients)
        {
            foreach (TcpClient c in clients)
                c.Close();
        }
    }

    /// <summary>Sends one more message to every connected client.</summary>
    public void Send(object msg)
    {
        byte[] frame = MySerializer.Serialize(msg);
        lock (clients)
        {
            foreach (TcpClient c in clients)
                c.GetStream().Write(frame, 0, frame.Length);
        }
    }

    void AcceptLoop()
    {
        try
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                lock (clients)
                    clients.Add(client);
                Console.WriteLine("client connected");
                foreach (byte[] frame in frames)
                    client.GetStream().Write(frame, 0, frame.Length);
                new Thread(() => ReadLoop(client)) { IsBackground = true }.Start();
            }
        }
        catch (SocketException)
        {
            // stopped
        }
        catch (ObjectDisposedException)
        {
        }
    }

    void ReadLoop(TcpClient client)
    {
        try
        {
            BinaryReader reader = new BinaryReader(client.GetStream());
            while (true)
            {
                int length = reader.ReadInt32();
                int id = reader.ReadInt32();
                byte[] body = reader.ReadBytes(length - 4);
                string name = MessageIds.GetName(id);
                Type type = name == null ? null : typeof(MySerializer).Assembly.GetType(name);
                string line = type == null
                    ? "unknown message " + id
                    : name + " " + JsonSerializer.Serialize(MySerializer.Deserialize(type, body), type, json);
                Received.Enqueue(line);
                Console.WriteLine(line);
            }
        }
        catch (Exception)
        {
            Console.WriteLine("client gone");
        }
    }

    public static int Main(string[] args)
    {
        int port = 7000;
        string messages = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--port")
                port = int.Parse(args[i + 1]);
            else if (args[i] == "--messages")
                messages = File.ReadAllText(args[i + 1]);
        }
        GameServerStub server = new GameServerStub(messages);
        server.Start(port);
        Console.WriteLine("game server stand-in on 127.0.0.1:" + server.Port);
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }
}
