/// <summary>
/// The race table's sounds (OHorseRace.PlayAudio).
/// </summary>
public enum eHorseRaceAudio
{
    BetStatus, StartStatus, Bet, Ready, Balance, BetTip, LastTip, BalanceTip, ButtonTip, UpdateMoney
}
