using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

/// <summary>
/// The wire layout of the messages and the code that turns them into bytes and back.
/// A layout is the type's [TypeInfo] fields sorted by index, built once per type by reflection.
/// Little-endian: byte and bool 1 byte, short/ushort 2, int/uint/float 4, long/ulong/double 8.
/// A string with bound N is N UTF-16 units, zero-padded (it keeps at most N-1 characters); a string
/// with ToEnd runs to the end of the message. An array with bound 65535 is a ushort count and the
/// elements, with another bound exactly that many elements, with ToEnd the elements up to the end.
/// A nested tag*/struct field is written inline in its own TypeInfo order; a bound on it is ignored.
/// </summary>
public static class NetCmdMapping
{
    /// <summary>
    /// The bound that marks a list with a ushort count in front.
    /// </summary>
    public const ushort ListBound = 65535;

    static ConcurrentDictionary<Type, KeyValuePair<FieldInfo, TypeInfoAttribute>[]> mLayouts = new ConcurrentDictionary<Type, KeyValuePair<FieldInfo, TypeInfoAttribute>[]>();

    // One code may carry several types and one type several codes.
    static Dictionary<NetCmdType, List<Type>> mCmdTypes = new Dictionary<NetCmdType, List<Type>>();

    /// <summary>
    /// Pairs a message type with a code and builds its layout. Registering a pair again changes
    /// nothing.
    /// </summary>
    public static bool InitCmdTypeInfo<T>(NetCmdType cmdType) where T : NetCmdBase, new()
    {
        GetLayout(typeof(T));
        lock (mCmdTypes)
        {
            List<Type> types;
            if (!mCmdTypes.TryGetValue(cmdType, out types))
            {
                types = new List<Type>();
                mCmdTypes[cmdType] = types;
            }
            if (!types.Contains(typeof(T)))
            {
                types.Add(typeof(T));
            }
        }
        return true;
    }

    /// <summary>
    /// The types registered on a code, in registration order.
    /// </summary>
    public static List<Type> GetCmdTypes(NetCmdType cmdType)
    {
        lock (mCmdTypes)
        {
            List<Type> types;
            if (mCmdTypes.TryGetValue(cmdType, out types))
            {
                return new List<Type>(types);
            }
        }
        return new List<Type>();
    }

    /// <summary>
    /// The type's [TypeInfo] fields sorted by index.
    /// </summary>
    public static KeyValuePair<FieldInfo, TypeInfoAttribute>[] GetLayout(Type type)
    {
        return mLayouts.GetOrAdd(type, BuildLayout);
    }

    static KeyValuePair<FieldInfo, TypeInfoAttribute>[] BuildLayout(Type type)
    {
        List<KeyValuePair<FieldInfo, TypeInfoAttribute>> list = new List<KeyValuePair<FieldInfo, TypeInfoAttribute>>();
        foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            TypeInfoAttribute info = field.GetCustomAttribute<TypeInfoAttribute>();
            if (info != null)
            {
                list.Add(new KeyValuePair<FieldInfo, TypeInfoAttribute>(field, info));
            }
        }
        list.Sort((a, b) => a.Value.Order.CompareTo(b.Value.Order));
        return list.ToArray();
    }

    /// <summary>
    /// The payload of a message: its fields, without the frame.
    /// </summary>
    public static byte[] Encode(object msg)
    {
        MemoryStream ms = new MemoryStream();
        BinaryWriter w = new BinaryWriter(ms);
        WriteObj(w, msg, msg.GetType());
        w.Flush();
        return ms.ToArray();
    }

    /// <summary>
    /// Builds an object of the given type from a payload.
    /// </summary>
    public static object Decode(Type type, byte[] data, int offset, int count)
    {
        int used;
        return Decode(type, data, offset, count, out used);
    }

    /// <summary>
    /// Builds an object of the given type from a payload; used is the number of bytes read.
    /// </summary>
    public static object Decode(Type type, byte[] data, int offset, int count, out int used)
    {
        MemoryStream ms = new MemoryStream(data, offset, count);
        BinaryReader r = new BinaryReader(ms);
        object obj = ReadObj(r, type, count);
        used = (int)ms.Position;
        return obj;
    }

    static void WriteObj(BinaryWriter w, object obj, Type type)
    {
        foreach (KeyValuePair<FieldInfo, TypeInfoAttribute> item in GetLayout(type))
        {
            WriteValue(w, item.Key.FieldType, obj == null ? null : item.Key.GetValue(obj), item.Value);
        }
    }

    static void WriteValue(BinaryWriter w, Type type, object value, TypeInfoAttribute info)
    {
        if (type == typeof(string))
        {
            string text = (string)value ?? string.Empty;
            if (info.ToEnd)
            {
                foreach (char c in text)
                {
                    w.Write((ushort)c);
                }
            }
            else
            {
                for (int i = 0; i < info.MaxCount; i++)
                {
                    w.Write(i < info.MaxCount - 1 && i < text.Length ? (ushort)text[i] : (ushort)0);
                }
            }
        }
        else if (type.IsArray)
        {
            Type elem = type.GetElementType();
            Array array = (Array)value;
            int len = array == null ? 0 : array.Length;
            int count;
            if (info.ToEnd)
            {
                count = len;
            }
            else if (info.MaxCount == ListBound)
            {
                count = Math.Min(len, (int)ListBound);
                w.Write((ushort)count);
            }
            else
            {
                count = info.MaxCount;
            }
            for (int i = 0; i < count; i++)
            {
                WriteValue(w, elem, i < len ? array.GetValue(i) : null, info);
            }
        }
        else if (type.IsEnum || type.IsPrimitive)
        {
            WriteScalar(w, type.IsEnum ? Enum.GetUnderlyingType(type) : type, value);
        }
        else
        {
            WriteObj(w, value, type);
        }
    }

    static void WriteScalar(BinaryWriter w, Type type, object value)
    {
        switch (Type.GetTypeCode(type))
        {
            case TypeCode.Boolean: w.Write(Convert.ToBoolean(value)); break;
            case TypeCode.Byte: w.Write(Convert.ToByte(value)); break;
            case TypeCode.SByte: w.Write(Convert.ToSByte(value)); break;
            case TypeCode.Int16: w.Write(Convert.ToInt16(value)); break;
            case TypeCode.UInt16: w.Write(Convert.ToUInt16(value)); break;
            case TypeCode.Char: w.Write(Convert.ToUInt16(value)); break;
            case TypeCode.Int32: w.Write(Convert.ToInt32(value)); break;
            case TypeCode.UInt32: w.Write(Convert.ToUInt32(value)); break;
            case TypeCode.Single: w.Write(Convert.ToSingle(value)); break;
            case TypeCode.Int64: w.Write(Convert.ToInt64(value)); break;
            case TypeCode.UInt64: w.Write(Convert.ToUInt64(value)); break;
            case TypeCode.Double: w.Write(Convert.ToDouble(value)); break;
            default: throw new NotSupportedException("no wire form for " + type);
        }
    }

    static object ReadObj(BinaryReader r, Type type, long end)
    {
        object obj = Activator.CreateInstance(type);
        foreach (KeyValuePair<FieldInfo, TypeInfoAttribute> item in GetLayout(type))
        {
            item.Key.SetValue(obj, ReadValue(r, item.Key.FieldType, item.Value, end));
        }
        return obj;
    }

    static object ReadValue(BinaryReader r, Type type, TypeInfoAttribute info, long end)
    {
        if (type == typeof(string))
        {
            long n = info.ToEnd ? (end - r.BaseStream.Position) / 2 : info.MaxCount;
            StringBuilder sb = new StringBuilder();
            bool is_end = false;
            for (long i = 0; i < n; i++)
            {
                char c = (char)r.ReadUInt16();
                is_end = is_end || c == '\0';
                if (!is_end)
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
        if (type.IsArray)
        {
            Type elem = type.GetElementType();
            if (info.ToEnd)
            {
                List<object> list = new List<object>();
                while (r.BaseStream.Position < end)
                {
                    long pos = r.BaseStream.Position;
                    list.Add(ReadValue(r, elem, info, end));
                    if (r.BaseStream.Position == pos)
                    {
                        break;
                    }
                }
                Array rest = Array.CreateInstance(elem, list.Count);
                for (int i = 0; i < list.Count; i++)
                {
                    rest.SetValue(list[i], i);
                }
                return rest;
            }
            int count = info.MaxCount == ListBound ? r.ReadUInt16() : info.MaxCount;
            Array array = Array.CreateInstance(elem, count);
            for (int i = 0; i < count; i++)
            {
                array.SetValue(ReadValue(r, elem, info, end), i);
            }
            return array;
        }
        if (type.IsEnum)
        {
            return Enum.ToObject(type, ReadScalar(r, Enum.GetUnderlyingType(type)));
        }
        if (type.IsPrimitive)
        {
            return ReadScalar(r, type);
        }
        return ReadObj(r, type, end);
    }

    static object ReadScalar(BinaryReader r, Type type)
    {
        switch (Type.GetTypeCode(type))
        {
            case TypeCode.Boolean: return r.ReadBoolean();
            case TypeCode.Byte: return r.ReadByte();
            case TypeCode.SByte: return r.ReadSByte();
            case TypeCode.Int16: return r.ReadInt16();
            case TypeCode.UInt16: return r.ReadUInt16();
            case TypeCode.Char: return (char)r.ReadUInt16();
            case TypeCode.Int32: return r.ReadInt32();
            case TypeCode.UInt32: return r.ReadUInt32();
            case TypeCode.Single: return r.ReadSingle();
            case TypeCode.Int64: return r.ReadInt64();
            case TypeCode.UInt64: return r.ReadUInt64();
            case TypeCode.Double: return r.ReadDouble();
            default: throw new NotSupportedException("no wire form for " + type);
        }
    }
}
