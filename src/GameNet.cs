using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

/// <summary>
/// The TCP connection to the game server: a socket thread reads frames into a queue that
/// NetManager empties each frame; Send writes frames made by MySerializer.
/// </summary>
public class GameNet
{
    TcpClient client;
    NetworkStream stream;
    Thread readThread;
    ConcurrentQueue<CmdInfo> received;
    readonly object sendLock = new object();

    public bool IsConnected
    {
        get { return client != null && client.Connected; }
    }

    public GameNet(ConcurrentQueue<CmdInfo> received)
    {
        this.received = received;
    }

    public bool Connect(string host, int port)
    {
        try
        {
            client = new TcpClient();
            if (!client.ConnectAsync(host, port).Wait(2000))
                throw new TimeoutException("connect timed out");
            stream = client.GetStream();
        }
        catch (Exception ex)
        {
            if (LOG.LogError)
                Debug.LogError("GameNet: cannot connect to " + host + ":" + port + ": " + (ex.InnerException ?? ex).Message);
            Close();
            return false;
        }
        readThread = new Thread(ReadLoop);
        readThread.IsBackground = true;
        readThread.Start();
        if (LOG.Log)
            Debug.Log("GameNet: connected to " + host + ":" + port);
        return true;
    }

    void ReadLoop()
    {
        try
        {
            BinaryReader reader = new BinaryReader(stream);
            while (true)
            {
                int length = reader.ReadInt32();
                int id = reader.ReadInt32();
                byte[] body = reader.ReadBytes(length - 4);
                received.Enqueue(new CmdInfo(id, body));
            }
        }
        catch (Exception)
        {
            // The server closed the connection or Close was called.
        }
    }

    public void Send(byte[] frame)
    {
        SendNoCRC(frame);
    }

    /// <summary>
    /// Writes the frame as it is; a frame sent before the connection is up is dropped.
    /// </summary>
    public void SendNoCRC(byte[] frame)
    {
        if (!IsConnected)
        {
            if (LOG.LogError)
                Debug.LogError("GameNet: not connected, frame dropped");
            return;
        }
        lock (sendLock)
        {
            stream.Write(frame, 0, frame.Length);
        }
    }

    public void Close()
    {
        if (client != null)
        {
            client.Close();
            client = null;
        }
    }
}
