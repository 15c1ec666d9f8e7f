/// <summary>
/// The VIP level from which a function opens: the chat pop-ups can be shut off.
/// </summary>
public enum VIP_Function_Type
{
    PopShutOff = 3,
}
