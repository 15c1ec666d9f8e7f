public class rGamePathKind
{
}
