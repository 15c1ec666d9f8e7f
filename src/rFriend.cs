public class rFriend
{
}
