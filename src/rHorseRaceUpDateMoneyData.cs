public class rHorseRaceUpDateMoneyData
{
}
