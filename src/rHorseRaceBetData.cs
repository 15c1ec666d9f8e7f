public class rHorseRaceBetData
{
}
