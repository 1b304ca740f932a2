using System;
using System.Buffers.Binary;
using System.Collections.Generic;

/// <summary>
/// One message as it came off the wire: its code and its payload. The payload is decoded on
/// demand with the reader's type; decoding twice with the same type gives the same object, so
/// handlers that run one after another share what they store.
/// A frame is: uint length of (code + payload), int code (the NetCmdType value), payload.
/// </summary>
public class NetCmdPack
{
    /// <summary>
    /// Size of the frame head: the length and the code.
    /// </summary>
    public const int HeadSize = 8;

    /// <summary>
    /// The code, as the NetCmdType value.
    /// </summary>
    public int cmdTypeId;

    public byte[] data;

    Dictionary<Type, object> mObjs = new Dictionary<Type, object>();

    public NetCmdPack(int cmdTypeId, byte[] data)
    {
        this.cmdTypeId = cmdTypeId;
        this.data = data;
    }

    public T ToObj<T>() where T : NetCmdBase
    {
        return (T)ToObj(typeof(T));
    }

    /// <summary>
    /// Decodes the payload as the given message type.
    /// </summary>
    public object ToObj(Type type)
    {
        object obj;
        if (!mObjs.TryGetValue(type, out obj))
        {
            obj = NetCmdMapping.Decode(type, data, 0, data.Length);
            mObjs[type] = obj;
        }
        return obj;
    }

    public static byte[] ToFrame(NetCmdType code, NetCmdBase msg)
    {
        return ToFrame((int)code, msg);
    }

    /// <summary>
    /// Encodes a message with its frame head.
    /// </summary>
    public static byte[] ToFrame(int code, NetCmdBase msg)
    {
        byte[] payload = NetCmdMapping.Encode(msg);
        byte[] frame = new byte[HeadSize + payload.Length];
        BinaryPrimitives.WriteUInt32LittleEndian(new Span<byte>(frame, 0, 4), (uint)(4 + payload.Length));
        BinaryPrimitives.WriteInt32LittleEndian(new Span<byte>(frame, 4, 4), code);
        Buffer.BlockCopy(payload, 0, frame, HeadSize, payload.Length);
        return frame;
    }

    /// <summary>
    /// Splits the whole frames found in buffer[offset, offset + count) into packs and returns the
    /// number of bytes they took; an incomplete frame at the end is left for the next read.
    /// </summary>
    public static int ReadFrames(byte[] buffer, int offset, int count, List<NetCmdPack> packs)
    {
        int pos = 0;
        while (count - pos >= HeadSize)
        {
            int size = (int)BinaryPrimitives.ReadUInt32LittleEndian(new ReadOnlySpan<byte>(buffer, offset + pos, 4));
            if (count - pos < 4 + size)
            {
                break;
            }
            int code = BinaryPrimitives.ReadInt32LittleEndian(new ReadOnlySpan<byte>(buffer, offset + pos + 4, 4));
            byte[] payload = new byte[size - 4];
            Buffer.BlockCopy(buffer, offset + pos + HeadSize, payload, 0, payload.Length);
            packs.Add(new NetCmdPack(code, payload));
            pos += 4 + size;
        }
        return pos;
    }
}
