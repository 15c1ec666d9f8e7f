/// <summary>
/// The TSGirls slot's game modes (mGameMode): the normal game and the attack game
/// (Const_TSGs.NormalGame, Const_TSGs.CutGame).
/// </summary>
public enum GroupKind : byte
{
    Normal = 1,    // Const_TSGs.NormalGame
    Action = 3,    // Const_TSGs.CutGame
}
