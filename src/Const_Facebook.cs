/// <summary>
/// Holds a URL format string whose {0} placeholder takes a Facebook user id and yields that user's
/// large profile picture.
/// </summary>
public static class Const_Facebook
{
    /// <summary>
    /// FB大頭貼URL
    /// </summary>
    public const string IconUrl = "https://graph.facebook.com/{0}/picture?type=large";
}
