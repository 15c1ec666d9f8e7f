public static class Const_SicBo
{
}
