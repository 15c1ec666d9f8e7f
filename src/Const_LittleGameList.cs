using UnityEngine;

/// <summary>
/// 關於常數的類別
/// </summary>
public class Const_LittleGameList
{

}
