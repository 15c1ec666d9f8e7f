/// <summary>
/// Main number of the horse race screen's query (TUI_HorseRace.SendServerBuildEnd): the horse race
/// tables' main, whose replies are registered at 40 (Rcv_040_*).
/// </summary>
public enum eProtocolKind
{
    Query = 40
}

/// <summary>
/// Sub numbers under eProtocolKind.Query: BuildEnd (the screen is built) goes out with the sub of its
/// reply, Rcv_040_020, which hands the race's data to TUI_HorseRace.Rcv_HorseRaceData.
/// </summary>
public enum eProtocolKind_Query
{
    BuildEnd = 20
}
