/// <summary>
/// Which path Const_Common.GetGamePath builds for a game: its Games/ folder, its own folder, its .res pack or
/// its Ver_ pack.
/// </summary>
public enum rGamePathKind
{
    Games,
    Name,
    Res,
    VerRes
}
