public static class Const_PushDots
{
}
