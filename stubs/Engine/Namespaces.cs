// Stand-in for plug-in assemblies the game imports with `using` but takes nothing from: each
// namespace exists and holds one internal placeholder class, so that the `using` compiles.

// DOTween (tweening plug-in): nothing from it is used.
namespace DG.Tweening
{
    internal static class NamespaceMarker
    {
    }
}

// The Lua bridge: nothing from it is used.
namespace LuaInterface
{
    internal static class NamespaceMarker
    {
    }
}

// The game servers' protobuf messages: nothing from it is used.
namespace SGProto
{
    internal static class NamespaceMarker
    {
    }
}

// The game servers' shared definitions: nothing from it is used.
namespace SGDefine
{
    internal static class NamespaceMarker
    {
    }
}

// A MIME helper library: nothing from it is used.
namespace RenbeRa.Mime
{
    internal static class NamespaceMarker
    {
    }
}

// A JSON helper library: nothing from it is used.
namespace CyveTor.Json
{
    internal static class NamespaceMarker
    {
    }
}

// An LPC serialisation library: nothing from it is used.
namespace LPC
{
    internal static class NamespaceMarker
    {
    }
}

// A data-table library: nothing from it is used.
namespace DataTable2
{
    internal static class NamespaceMarker
    {
    }
}

// The base module assembly: nothing from it is used.
namespace BaseModuleDLL
{
    internal static class NamespaceMarker
    {
    }
}

// The SDK helper assembly: nothing from it is used.
namespace SDKUtility
{
    internal static class NamespaceMarker
    {
    }
}

// The server message library: nothing from it is used.
namespace ServerMsgLib
{
    internal static class NamespaceMarker
    {
    }
}
