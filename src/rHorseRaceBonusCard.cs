public class rHorseRaceBonusCard
{
}
