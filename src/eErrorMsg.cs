/// <summary>
/// The result byte of a small game's replies: 0 is success, others index Const_Common.TableGameErrMsg1.
/// </summary>
public enum eErrorMsg : byte
{
    OK = 0
}
