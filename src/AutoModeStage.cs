/// <summary>
/// 遊戲動作狀態
/// </summary>
public enum AutoModeStage
{
	/// <summary>
	/// None means no automatic action is in progress.
	/// </summary>
	None,
	NextCard,
	Lottery,
}
