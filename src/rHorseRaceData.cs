public class rHorseRaceData
{
}
