// 방입장 자리에 앉아있는 유저에 대한 정보
public class rJoinTablePlayer_SB : rJoinTablePlayer
{
    /// <summary>
    /// Seat index within the game table, separate from whatever seat data the base class holds.
    /// </summary>
    public byte GameSeatIdx;
}
