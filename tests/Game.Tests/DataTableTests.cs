/*
 * Loads data tables from JSON passed as UTF-8 bytes, then checks their lookups by key, by language
 * and by mark, including what a missing key or mark gives back.
 */
using System.Text;
using Xunit;

/// <summary>The loading rule of the data tables (TLoader through Tools.DeserializeObject).</summary>
public class DataTableTests
{
    static byte[] Table(string vJson) { return Encoding.UTF8.GetBytes(vJson); }

    [Fact]
    public void RowsAreKeyedByTheirIdAndReadByTheLanguage()
    {
        Data_String vStrings = new Data_String();
        vStrings.LoadJson(Table("[{\"ID\":7,\"Text\":\"Seven\",\"Text2\":\"Sieben\"},{\"ID\":9,\"Text\":\"Nine\",\"Text2\":\"Neun\"}]"));
        Assert.Equal(2, vStrings.Count);
        Assert.True(vStrings.IsExist(9));

        // LangKind is shared static state, so the old value is saved and then restored in finally,
        // even when an assertion fails.
        byte vLang = GameInfo.LangKind;
        try
        {
            // Language 3 reads the Text column and language 2 reads Text2.
            GameInfo.LangKind = 3;
            Assert.Equal("Seven", vStrings.GetTextByID(7));
            GameInfo.LangKind = 2;
            Assert.Equal("Neun", vStrings.GetTextByID(9));
        }
        finally { GameInfo.LangKind = vLang; }

        // An empty table leaves what is loaded; a missing key gives no row.
        vStrings.LoadJson(Table("[]"));
        Assert.Equal(2, vStrings.Count);
        Assert.False(vStrings.IsExist(8));
        Assert.Null(vStrings.GetDataByKey(8).Text);
    }

    [Fact]
    public void AchievementByAMarkThatNoRowCarriesIsAnEmptyRecord()
    {
        Data_Achievement vTable = new Data_Achievement();
        vTable.LoadJson(Table("[{\"ID\":1,\"Effort_Mark\":3},{\"ID\":2,\"Effort_Mark\":4}]"));
        Assert.Equal(1, vTable.GetDatabyMark(3).ID);
        // No row carries mark 9, so the lookup gives a record with default fields (ID 0) rather
        // than null.
        Assert.Equal(0, vTable.GetDatabyMark(9).ID);
    }
}
