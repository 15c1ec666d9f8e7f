public class rHorseRaceRePlayData
{
}
