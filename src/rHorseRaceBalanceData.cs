public class rHorseRaceBalanceData
{
}
