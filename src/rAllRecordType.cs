public class rAllRecordType
{
}
