public static class Const_NiuNiu
{
}
