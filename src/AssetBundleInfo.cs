/// <summary>
/// A loaded asset bundle handed to ResManager load callbacks. Resources are not bundled here, so
/// ResManager passes null and nothing is held.
/// </summary>
public class AssetBundleInfo
{
}
