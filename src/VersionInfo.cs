public class VersionInfo
{
    /// <summary>
    /// iOS包體商城檢查
    /// 1.11.1開始啟用(內文網商店版)
    /// 1.15版開始iOS外文版去掉
    /// </summary>
    public static string SHOREVERSION = "1.77.1";
    /// <summary>
    /// WEBVERSION is an integer, separate from the dotted version strings.
    /// </summary>
    public static int WEBVERSION = 3;
    /// <summary>
    /// 報表使用
    /// </summary>
    public static string BUNDLEID = "com.example.slotsapp";
    /// <summary>
    /// 報表使用
    /// </summary>
    public static string APPNAME = "鑽石角子2";
    /// <summary>
    /// 報表使用
    /// </summary>
    public static string BUNDLEVERSION = "1.2.16";
    /// <summary>
    /// 報表使用
    /// .2->內文網
    /// </summary>
    public static string BUNDLETYPE = ".2";
    /// <summary>
    /// 報表使用
    /// </summary>
    public static int BUNLELECODE = 136;
    /// <summary>
    /// 登入次數
    /// </summary>
    public static ushort LOGINNUM = 108;
    /// <summary>
    /// 登入模式 Google
    /// </summary>
    public static byte LOGINMODE = LoginType_Google;

    /// <summary>
    /// LoginType Google
    /// </summary>
    public const byte LoginType_Google = 1;
    /// <summary>
    /// LoginType MyCard
    /// </summary>
    public const byte LoginType_MyCard = 2;
    /// <summary>
    /// LoginType Apple
    /// </summary>
    public const byte LoginType_Apple = 3;
    /// <summary>
    /// LoginType Web
    /// </summary>
    public const byte LoginType_Web = 4;
    /// <summary>
    /// LoginType PC
    /// </summary>
    public const byte LoginType_PC = 5;
}
