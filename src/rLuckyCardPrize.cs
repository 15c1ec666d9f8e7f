/// <summary>
/// One row of the scratch card prize table (loaded; the scratch screen holds one but reads no field).
/// </summary>
public class rLuckyCardPrize
{
}
