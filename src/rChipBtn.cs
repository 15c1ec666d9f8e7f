public class rChipBtn
{
}
