/// <summary>
/// The commentary's parts; the value indexes OHorseRaceAudio's sequence table (StartGame 0 ... FinishLast_3
/// 11, Const_HorseRace.AudioCount of them). The race's stages are the same parts under the names the race
/// sets: the run starts in Ready, goes Run1_1 ... Run3_2 in the order CheckNeedPlayAudio gives, and ends in
/// ReadyEnd and RunEnd; the replay has the last part. None is no part (nothing plays).
/// </summary>
public enum eHorseRaceAudioStatus
{
    None = -1,
    StartGame = 0, Secne1, Secne2, Secne3, Secne4, Secne5, Secne6, Secne7, FinishAll, FinishLast_1,
    FinishLast_2, FinishLast_3,
    StartRun = StartGame, Ready = StartGame,
    Run1_1 = Secne1, Run1_2 = Secne2, Run1_3 = Secne3, Run3_1 = Secne4,
    Run2_1 = Secne5, Run2_2 = Secne6, Run2_3 = Secne7, Run3_2 = FinishAll,
    ReadyEnd = FinishLast_1, RunEnd = FinishLast_2, Replay = FinishLast_3
}
