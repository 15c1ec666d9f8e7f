public class rItemData
{
}
