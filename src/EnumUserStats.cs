/// <summary>
/// A user's status in a room, as the room server sends it.
/// </summary>
public enum EnumUserStats
{
    US_NULL = 0,
    US_FREE = 1,
    US_SIT = 2,
    US_READY = 3,
    US_LOOKON = 4,
    US_PLAYING = 5,
    US_OFFLINE = 6,
}
