/// <summary>
/// Holds integer identifiers for achievement categories, numbered in order from 0 for none up to
/// 14, along with marker constants and a table of achievement display names. Every member is a
/// constant except EffortName.
/// </summary>
public static class Const_Achievement
{
	public const int ACH_NONE = 0;
	public const int ACH_DIAMOND = 1;
	public const int ACH_HERO = 2;
	public const int ACH_RALTALIO = 3;
	public const int ACH_FRUIT = 4;
	public const int ACH_BJ = 5;
	public const int ACH_BCT = 6;
	public const int ACH_SICBO = 7;
	public const int ACH_OCEAN = 8;	
	public const int ACH_NIUNIU = 9;
	public const int ACH_TS = 10;
    public const int ACH_FLOWER = 11;
    public const int ACH_MYTH = 12;
    public const int ACH_TREASURE = 13;
    public const int ACH_HULA = 14;


	public const int MARK_HERO_01 = 43;
	public const int MARK_HERO_02 = 47;
	public const int MARK_HERO_03 = 48;
	public const int MARK_HERO_04 = 49;

    /// <summary>
    /// The game marker values rise in steps of 30, from 31 for the hero game up to 211.
    /// </summary>
    public const int MARK_GAME_HERO = 31;
	public const int MARK_GAME_RALTALIO = 61;
	public const int MARK_GAME_FRUIT = 91;	
	public const int MARK_GAME_BJ = 121;
	public const int MARK_GAME_BCT = 151;
    public const int MARK_GAME_SICBO = 181;
    public const int MARK_GAME_NIUNIU = 211;
	
	/// <summary>
	/// The trailing comments number the entries from 0 to 8, so any index above 8 is outside the
	/// array. Index 0 is an empty string, so ACH_NONE maps to no name.
	/// </summary>
	public static string[] EffortName = new string[] {""		//0
														,"鑽石成就"	//1
														,"中華成就"	//2
														,"激爆成就" //3
														,"水果成就" //4
														,"21點成就" //5
														,"百家成就" //6
														,"骰寶成就" //7
														,"妞妞成就" //8
														};


}
