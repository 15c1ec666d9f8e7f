using LanmeLor.Memory;

/// <summary>Entering a horse race table: the table's data and the entry reply, read on by the race screen.</summary>
public class rHorseRaceIntoData
{
    public rUI_BoardGameData GameData;
    public ByteArrayBuffer Msg;
}
