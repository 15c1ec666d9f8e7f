public class rHorseRaceObjInitData
{
}
