public class rHorseData
{
}
