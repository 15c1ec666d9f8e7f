public class rHorseRaceRankData
{
}
