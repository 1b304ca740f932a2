// Stand-in for Unity's engine: AudioClip. Nothing is heard; Resources gives a placeholder clip
// named after its path.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
    }
}
