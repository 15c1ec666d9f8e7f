public class rEffortPic
{
}
