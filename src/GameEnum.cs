/// <summary>
/// The game modules. Audio, resources and windows are grouped by them; None means no module.
/// </summary>
public enum GameEnum
{
    None,
    All,
    Fish_3D,
    SH,
    FQZS,
    WZQ,
    BDHT,
    YYC,
}
