public class rHorseRaceTopRank
{
}
