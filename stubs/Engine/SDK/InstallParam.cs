// Stand-in for the platform SDK's install parameters (the channel and the inviter the app was
// installed through). Here they are always the empty defaults.
namespace PlatformSDK
{
    public class InstallParam
    {
        public ushort channel;
        public uint gameid;
    }
}
