/*
 * Plain data holders whose public fields are read and written directly. rSportGameInfoData and
 * rTeamData set starting values in their constructors, while rSaveData relies on C# defaults, so
 * its strings start null and its numbers at zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class rSportGameInfoData
{
    public bool IsOpen;
    public string URL;
    public List<string> TeamName;
    public List<rSportGameTeamScore> TeamScoreData;
    public List<OUISportGameScoredata> ScoreData;
    public GameObject TableObj;
    public UITable Table;

    /// <summary>
    /// Lists start empty rather than null. IsOpen keeps its default of false, and the Unity
    /// references start at null.
    /// </summary>
    public rSportGameInfoData()
    {
        URL = string.Empty;
        TeamName = new List<string>();
        TeamScoreData = new List<rSportGameTeamScore>();
        ScoreData = new List<OUISportGameScoredata>();
        TableObj = null;
        Table = null;
    }
}

public class rTeamData
{
    public int Source;
    public double Rate;
    public double WinMoney;

    public rTeamData()
    {
        Source = 0;
        Rate = 0D;
        WinMoney = 0D;
    }
}

public class rSaveData
{

    public int ActID;       
    public string GameName;    
    public byte TeamKind;   
    public byte PlayKind;   
    public double Rate;
    public double Let;
    public int BetMoney;
    public string Result;
}
