public class rGameCountryData
{
}
