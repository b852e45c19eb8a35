using System;
using System.IO;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// Frames and reads the game's protobuf messages. A frame is its length (the bytes after it), the
/// message id, then the protobuf body, each number a little-endian int32.
/// </summary>
public class MySerializer
{
    public static byte[] Serialize(object msg)
    {
        using (MemoryStream body = new MemoryStream())
        {
            Serializer.NonGeneric.Serialize(body, msg);
            return MakeFrame(MessageIds.GetId(msg.GetType()), body.ToArray());
        }
    }

    public static byte[] MakeFrame(int id, byte[] body)
    {
        using (MemoryStream frame = new MemoryStream())
        using (BinaryWriter writer = new BinaryWriter(frame))
        {
            writer.Write(4 + body.Length);
            writer.Write(id);
            writer.Write(body);
            writer.Flush();
            return frame.ToArray();
        }
    }

    /// <summary>
    /// Null when the body is not a T.
    /// </summary>
    public static T Deserialize<T>(byte[] body) where T : class
    {
        try
        {
            using (MemoryStream ms = new MemoryStream(body))
            {
                return Serializer.Deserialize<T>(ms);
            }
        }
        catch (Exception ex)
        {
            if (LOG.LogError)
                Debug.LogError("Deserialize " + typeof(T).Name + ": " + ex.Message);
            return null;
        }
    }

    public static object Deserialize(Type type, byte[] body)
    {
        using (MemoryStream ms = new MemoryStream(body))
        {
            return Serializer.NonGeneric.Deserialize(type, ms);
        }
    }
}
