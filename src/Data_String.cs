/// <summary>
/// Returns a string row's text for the current language. Language kind 2 selects Text2, and kinds
/// 1, 3 and any other value select Text. The vKind argument does not change the result.
/// </summary>
public class Data_String : TLoader<rString>
{
    public Data_String()
    {}

    public string GetTextByID(ushort iID,byte vKind=(byte)1)
    {
        rString vData = GetDataByKey(iID);
        switch(GameInfo.LangKind)
        {
            case 1:
                return vData.Text;                
            case 2:
                return vData.Text2;                
            case 3:            
                return vData.Text;                
            default:
                return vData.Text;
        }
    }
}
