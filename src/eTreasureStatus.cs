/// <summary>
/// The treasure machine's round in the order it runs; the lights run from WAIT_RESULT on, and the reels may
/// stop from rolling_End_Server_Val_Send on (the step entered once the server's result is in).
/// </summary>
public enum eTreasureStatus
{
    NONE = 0,
    BET, WAIT_RESULT, STARTUP, STARTUPSTEP1, STARTUPSTEP2, STARTUPSTEP3, STARTUPSTEP4, STOPDOWN, STOPDOWN2,
    BALANCE, CHANGEMODE, END, CHALLENGE,
    rolling_End_Server_Val_Send = STARTUPSTEP1
}
