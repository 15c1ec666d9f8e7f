public class rBingoData
{
}
