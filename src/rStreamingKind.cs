/// <summary>
/// Streaming kinds with explicit values zero to three, where None is zero.
/// </summary>
public enum rStreamingKind
{
    None = 0,
    UIPanel = 1,
    Words = 2,
    Items = 3,
}
