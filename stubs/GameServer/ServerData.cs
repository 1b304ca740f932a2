// Stand-in for the game's servers: the data file, and the game's own message classes built from
// it by reflection. Replies are keyed by the request's command name; "on_connect" lists the
// messages a room pushes when a client connects; "files" maps a GET path to its text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

/// <summary>
/// Loads the data file into reply lists keyed by command code, a list of messages for connect time
/// and a map from path to text, and turns JSON reply entries into framed messages by building the
/// message classes through reflection. Load frames every reply list once so that a bad entry fails
/// at start. For each request, a server calls Describe and AddFields, and GetReplies then keeps the
/// entries whose "when" conditions match the known field values and frames them. A request is
/// decoded by trying each class registered on its code, request-like names first, until one reads
/// the whole payload.
/// </summary>
public class ServerData
{
    /// <summary>
    /// Static and shared by every thread that prints, so lines from different handlers do not
    /// interleave.
    /// </summary>
    static object mPrintLock = new object();

    /// <summary>
    /// These defaults stay when the file has no plaza_port or room_port.
    /// </summary>
    public int PlazaPort = 8600;
    public int RoomPort = 8601;

    /// <summary>
    /// Keyed by the integer code. Lists keep file order and are filtered per request, not framed in
    /// advance.
    /// </summary>
    Dictionary<int, List<JsonElement>> mReplies = new Dictionary<int, List<JsonElement>>();
    /// <summary>
    /// The first JSON key spelling seen for each code. GetName uses it before searching the enum,
    /// so the data file's alias wins.
    /// </summary>
    Dictionary<int, string> mReplyNames = new Dictionary<int, string>();
    List<JsonElement> mOnConnect = new List<JsonElement>();
    Dictionary<string, string> mFiles = new Dictionary<string, string>();

    public static ServerData Load(string path)
    {
        ServerData data = new ServerData();
        JsonElement root = JsonDocument.Parse(File.ReadAllText(path)).RootElement;
        JsonElement item;
        if (root.TryGetProperty("plaza_port", out item))
        {
            data.PlazaPort = item.GetInt32();
        }
        if (root.TryGetProperty("room_port", out item))
        {
            data.RoomPort = item.GetInt32();
        }
        if (root.TryGetProperty("replies", out item))
        {
            foreach (JsonProperty prop in item.EnumerateObject())
            {
                // Enum.Parse throws for a name NetCmdType lacks, so an unknown command fails the
                // load. Two keys that are aliases of one value share one list, appended in file
                // order.
                int code = (int)Enum.Parse<NetCmdType>(prop.Name);
                List<JsonElement> list;
                if (!data.mReplies.TryGetValue(code, out list))
                {
                    list = new List<JsonElement>();
                    data.mReplies[code] = list;
                    data.mReplyNames[code] = prop.Name;
                }
                // The value must be a JSON array, and each element is one reply entry.
                list.AddRange(prop.Value.EnumerateArray());
            }
        }
        if (root.TryGetProperty("on_connect", out item))
        {
            data.mOnConnect.AddRange(item.EnumerateArray());
        }
        if (root.TryGetProperty("files", out item))
        {
            foreach (JsonProperty prop in item.EnumerateObject())
            {
                // GetString throws unless the value is a JSON string; a repeated path keeps its
                // last text.
                data.mFiles[prop.Name] = prop.Value.GetString();
            }
        }
        // Builds every reply once now, so a mistake in the file shows at start.
        foreach (List<JsonElement> list in data.mReplies.Values)
        {
            // The bytes are thrown away; the call is made only so that errors surface now.
            ToFrames(list);
        }
        ToFrames(data.mOnConnect);
        return data;
    }

    /// <summary>
    /// Writes one line to standard output.
    /// </summary>
    public static void Print(string line)
    {
        lock (mPrintLock)
        {
            Console.Out.WriteLine(line);
            // Flushing inside the lock pushes each line out whole before another thread writes.
            Console.Out.Flush();
        }
    }

    /// <summary>
    /// The frames that answer a request, in file order. A reply with "when": {"Field": value, ...}
    /// is sent only where each field has that value in the request or, on a room connection, in an
    /// earlier request of the same connection (known holds both).
    /// </summary>
    public byte[] GetReplies(int code, Dictionary<string, string> known)
    {
        List<JsonElement> list;
        if (mReplies.TryGetValue(code, out list))
        {
            // FindAll keeps file order. For example, with one entry having "when":{"Kind":2} and
            // one without "when", Kind=1 gets only the second and Kind=2 gets both. With no match,
            // ToFrames returns an empty array.
            return ToFrames(list.FindAll(reply => Matches(reply, known)));
        }
        return new byte[0];
    }

    static bool Matches(JsonElement reply, Dictionary<string, string> known)
    {
        JsonElement when;
        if (!reply.TryGetProperty("when", out when))
        {
            return true;
        }
        foreach (JsonProperty cond in when.EnumerateObject())
        {
            string value;
            // Non-string condition values are compared as raw JSON text, so {"Id":5} matches a
            // field that Format prints as "5".
            string want = cond.Value.ValueKind == JsonValueKind.String ? cond.Value.GetString() : cond.Value.GetRawText();
            // Every condition must hold, and a field absent from known fails it.
            if (!known.TryGetValue(cond.Name, out value) || value != want)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Adds the request's fields (name and printed value) to known.
    /// </summary>
    public static void AddFields(NetCmdPack pack, Dictionary<string, string> known)
    {
        // An undecodable payload adds nothing, so no reply with a "when" can match on it.
        object msg = DecodeRequest(pack);
        if (msg != null)
        {
            foreach (KeyValuePair<FieldInfo, TypeInfoAttribute> item in NetCmdMapping.GetLayout(msg.GetType()))
            {
                // This overwrites earlier values of the same name, so the latest request wins. A
                // nested field is stored under its top-level name with Format's {…} text.
                known[item.Key.Name] = Format(item.Key.GetValue(msg));
            }
        }
    }

    public byte[] GetOnConnect()
    {
        return ToFrames(mOnConnect);
    }

    public string GetFile(string path)
    {
        string text;
        // For a path not in the file, text stays null.
        mFiles.TryGetValue(path, out text);
        return text;
    }

    /// <summary>
    /// The request's line: its command name and fields (name=value), decoded with the first type
    /// registered on its code that reads the payload exactly.
    /// </summary>
    public string Describe(NetCmdPack pack, bool is_plaza)
    {
        StringBuilder sb = new StringBuilder(GetName(pack.cmdTypeId, is_plaza));
        object msg = DecodeRequest(pack);
        if (msg == null)
        {
            // When no class reads the payload exactly, only its length is shown.
            sb.AppendFormat(" ({0} bytes)", pack.data.Length);
        }
        else
        {
            foreach (KeyValuePair<FieldInfo, TypeInfoAttribute> item in NetCmdMapping.GetLayout(msg.GetType()))
            {
                sb.Append(' ').Append(item.Key.Name).Append('=').Append(Format(item.Key.GetValue(msg)));
            }
        }
        return sb.ToString();
    }

    string GetName(int code, bool is_plaza)
    {
        string name;
        if (mReplyNames.TryGetValue(code, out name))
        {
            return name;
        }
        // Collects every enum name whose value equals code, because aliases share one value.
        string[] names = Array.FindAll(Enum.GetNames(typeof(NetCmdType)), n => (int)Enum.Parse<NetCmdType>(n) == code);
        string best = code.ToString();
        int best_score = -1;
        foreach (string n in names)
        {
            // Aliases share the value: prefer the plaza or room spelling, then a request's name.
            int score = (n.StartsWith("SUB_GP_") == is_plaza ? 2 : 0) + (IsReplyName(n) ? 0 : 1);
            // For example, on the plaza SUB_GP_LOGIN scores 3 and SUB_GP_LOGIN_RET scores 2.
            // Because the comparison is strict, ties keep the earlier name in GetNames order. With
            // no names at all, the result is the number as text.
            if (score > best_score)
            {
                best = n;
                best_score = score;
            }
        }
        return best;
    }

    static bool IsReplyName(string name)
    {
        foreach (string end in new string[] { "_RET", "_RES", "_RESULT", "_RLT", "_SUCCESS", "_FAILURE" })
        {
            if (name.EndsWith(end))
            {
                return true;
            }
        }
        return false;
    }

    static object DecodeRequest(NetCmdPack pack)
    {
        List<Type> types = NetCmdMapping.GetCmdTypes((NetCmdType)pack.cmdTypeId);
        // Request-looking names first: replies share codes with their requests.
        types.Sort((a, b) => IsReply(a).CompareTo(IsReply(b)));
        foreach (Type type in types)
        {
            try
            {
                int used;
                object msg = NetCmdMapping.Decode(type, pack.data, 0, pack.data.Length, out used);
                // A type that decodes but leaves bytes over, or that runs past the end, is
                // skipped. Any exception other than EndOfStreamException propagates.
                if (used == pack.data.Length)
                {
                    return msg;
                }
            }
            catch (EndOfStreamException)
            {
            }
        }
        return null;
    }

    static bool IsReply(Type type)
    {
        string name = type.Name;
        // The test is on the name only; any class name containing "Ret" counts as a reply.
        return name.StartsWith("SC_") || name.StartsWith("CMD_S_") || name.Contains("Ret") || name.Contains("Result") || name.Contains("Success") || name.Contains("Failure");
    }

    static string Format(object value)
    {
        if (value == null)
        {
            // Null prints as empty text, so a "when" asking for "" matches a null field.
            return string.Empty;
        }
        if (value is string)
        {
            return (string)value;
        }
        if (value is Array)
        {
            List<string> items = new List<string>();
            foreach (object item in (Array)value)
            {
                items.Add(Format(item));
            }
            return "[" + string.Join(",", items) + "]";
        }
        Type type = value.GetType();
        if (type.IsPrimitive || type.IsEnum)
        {
            // The invariant culture keeps the decimal point a dot, and enums print their names.
            return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }
        List<string> fields = new List<string>();
        // Other types, such as nested structs, print their layout fields recursively inside
        // braces.
        foreach (KeyValuePair<FieldInfo, TypeInfoAttribute> item in NetCmdMapping.GetLayout(type))
        {
            fields.Add(item.Key.Name + "=" + Format(item.Key.GetValue(value)));
        }
        return "{" + string.Join(" ", fields) + "}";
    }

    static byte[] ToFrames(List<JsonElement> list)
    {
        MemoryStream ms = new MemoryStream();
        foreach (JsonElement reply in list)
        {
            // Each entry needs both "cmd" and "type"; GetProperty throws if either is missing.
            NetCmdType code = Enum.Parse<NetCmdType>(reply.GetProperty("cmd").GetString());
            string type_name = reply.GetProperty("type").GetString();
            // Only the assembly that defines NetCmdBase is searched, and by full type name.
            Type type = typeof(NetCmdBase).Assembly.GetType(type_name);
            if (type == null || !typeof(NetCmdBase).IsAssignableFrom(type))
            {
                throw new ArgumentException("no message class " + type_name);
            }
            JsonElement fields;
            // Without "fields", every field keeps the value the constructor gives it.
            object msg = reply.TryGetProperty("fields", out fields) ? FromJson(type, fields) : Activator.CreateInstance(type);
            byte[] frame = NetCmdPack.ToFrame(code, (NetCmdBase)msg);
            // Frames of successive entries are concatenated into one buffer.
            ms.Write(frame, 0, frame.Length);
        }
        return ms.ToArray();
    }

    /// <summary>
    /// A value of the given type from JSON: numbers, strings, booleans, enum names, arrays, and
    /// objects whose properties name the fields of a message or tag* class.
    /// </summary>
    static object FromJson(Type type, JsonElement value)
    {
        if (type == typeof(string))
        {
            // Non-string JSON is stored as its raw text, so 12 becomes "12".
            return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
        }
        if (type.IsArray)
        {
            Type elem = type.GetElementType();
            // The array length comes from the JSON array; GetArrayLength throws on a non-array.
            Array array = Array.CreateInstance(elem, value.GetArrayLength());
            int i = 0;
            foreach (JsonElement item in value.EnumerateArray())
            {
                array.SetValue(FromJson(elem, item), i++);
            }
            return array;
        }
        if (type.IsEnum)
        {
            // An enum accepts its member name or a number.
            return value.ValueKind == JsonValueKind.String ? Enum.Parse(type, value.GetString()) : Enum.ToObject(type, value.GetInt64());
        }
        if (type == typeof(bool))
        {
            // A number is accepted for a bool: 0 gives false, any other value gives true.
            return value.ValueKind == JsonValueKind.Number ? value.GetInt64() != 0 : value.GetBoolean();
        }
        if (type.IsPrimitive)
        {
            // A string goes through ChangeType's parsing, and a number is read as decimal first,
            // so "7" and 7 both give 7 for an int field; out-of-range values throw.
            object number = value.ValueKind == JsonValueKind.String ? (object)value.GetString() : value.GetDecimal();
            return Convert.ChangeType(number, type, System.Globalization.CultureInfo.InvariantCulture);
        }
        object obj = Activator.CreateInstance(type);
        foreach (JsonProperty prop in value.EnumerateObject())
        {
            // Only public instance fields are set, and a property naming no such field fails the
            // whole load.
            FieldInfo field = type.GetField(prop.Name, BindingFlags.Instance | BindingFlags.Public);
            if (field == null)
            {
                throw new ArgumentException(type.Name + " has no field " + prop.Name);
            }
            field.SetValue(obj, FromJson(field.FieldType, prop.Value));
        }
        return obj;
    }
}
