public static class Const_RedDog
{
}
