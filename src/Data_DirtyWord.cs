/// <summary>
/// Stores rows of up to ten words in fields Word1 to Word10. GetDirtyWord reads one word by row
/// index and a zero-based word index, so word index 0 yields Word1 and 9 yields Word10.
/// </summary>
public class rDirtyWord
{
    public string Word1;
    public string Word2;
    public string Word3;
    public string Word4;
    public string Word5;
    public string Word6;
    public string Word7;
    public string Word8;
    public string Word9;
    public string Word10;

    public rDirtyWord() { }
}

public class Data_DirtyWord : TLoader<rDirtyWord>
{
    #region ●初始相關
    public Data_DirtyWord() { }
    #endregion

    #region ●取得敏感字
    public string GetDirtyWord(int vDataIdx, int vWordIdx)
    {
        rDirtyWord tDirtyWord = GetDataByIndex(vDataIdx);

        switch (vWordIdx)
        {
            case 0: return tDirtyWord.Word1;
            case 1: return tDirtyWord.Word2;
            case 2: return tDirtyWord.Word3;
            case 3: return tDirtyWord.Word4;
            case 4: return tDirtyWord.Word5;
            case 5: return tDirtyWord.Word6;
            case 6: return tDirtyWord.Word7;
            case 7: return tDirtyWord.Word8;
            case 8: return tDirtyWord.Word9;
            case 9: return tDirtyWord.Word10;
            // A word index outside 0 to 9 returns an empty string instead of failing.
            default: 
                return string.Empty;
        }
    }
    #endregion
}
