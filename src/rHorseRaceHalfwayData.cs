public class rHorseRaceHalfwayData
{
}
