/// <summary>
/// The app's bundle version, sent to version.php at start.
/// </summary>
public static class CurrentBundleVersion
{
	public static readonly string version = "1.0";
}
