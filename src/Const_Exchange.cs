/*
 * Holds the constants of the prize-exchange screen: the exchange and filter kinds, three help
 * texts, and two tables that map result codes to message keys. Each help array is one block of
 * text split into short lines, one per element, and several lines begin with a bracketed six-digit
 * hex color tag.
 */
using UnityEngine;

public static class Const_Exchange
{
    /// <summary>
    /// Exchange kinds; NONE is 0, so a zero-initialized field reads as no exchange.
    /// </summary>
    public const int EXCHANGE_NONE = 0;
    public const int EXCHANGE_DIRECT = 1;
    public const int EXCHANGE_LOTTERY = 2;
    /// <summary>
    /// The filter values reuse the numbers of the exchange kinds: FILTER_DIRECT equals
    /// EXCHANGE_DIRECT, FILTER_LOTTERY equals EXCHANGE_LOTTERY, and FILTER_ALL takes the 0 that
    /// EXCHANGE_NONE uses.
    /// </summary>
    public const int FILTER_ALL = 0;
    public const int FILTER_DIRECT = 1;
    public const int FILTER_LOTTERY = 2;

    /// <summary>
    /// Help text on earning prize points; the lines tagged [FF0000] and [FFFF33] carry the warning
    /// and the worked example about the 99,999 point cap.
    /// </summary>
    public static string[] HowGetPointMsg =
        new string[] { 
        "1.遊戲中將不定期舉辦相關活動，於活動期間達成指定",
        "條件（例如：至指定或任意機台遊玩、儲值…），即可",
        "獲得系統回饋的【景品點數】。",
        "2.景品點數回饋會視活動方式有所不同",
        "（例如：因機台押注額以及帳號VIP等級有所差異，押注",
        "額、VIP等級越高所獲得的景品回饋點數越多…）",
        "3.景品點數累積上限為99,999點，當景品點數達累積上",
        "限時將無法再繼續累積；活動結束後相關景品點數即清除",
        "歸0。",
        "[FF0000]※超出累積上限的景品點數將由系統回收，不再另行補發",
        "[FF0000]，需請各位貴賓留意",
        "[FFFF33]【例】貴賓高進已累積擁有景品點數99,995，又於英雄",
        "[FFFF33]無敵A機台結算，原本應可獲得系統贈送景品點數10點",
        "[FFFF33]但景品點數加總後將超過其累積上限，故有 5點被系統回",
        "[FFFF33]收，最後僅能再累積增加 4點景品點數。",
                                                };

    /// <summary>
    /// Help text on the two ways to get a prize, lottery entry and direct exchange, and the level
    /// and point conditions for both.
    /// </summary>
    public static string[] HowBarterPrizeMsg =
        new string[] { 
        "1.分別有「參加摸彩」及「直接換取」二種換取到景品",
        "的方式，前提是必需帳號等級滿20級、且擁有足夠兌換，",
        "的景品點數，才可參加摸彩或兌換景品。",
        "2.參加摸彩：",
        "  (1)於景品介面左上方下拉式選單，點選『摸彩』，",
        "  將列示所有摸彩類型景品；點擊想參加摸彩獎項圖示",
        "  ，可開啟奬項詳細說明並可進行摸彩券兌換。",
        "  (2)景品摸彩券無限制可兌換數量，所擁有的摸彩券數",
        "  量越多，中獎機會越高。",
        "3.直接換取：",
        "  (1)在景品介面左上方下拉式選單，點選『直接換』，",
        "  將列示所有該類型景品；點擊想兌換的獎項圖示，",
        "  可開啟奬項詳細說明並可進行兌換。",
        "  (2)部份直接換類型景品為限量兌換，若已被兌換完畢",
        "  ，將無法再被進行兌換。",
        "  (3)『實體景品獎項』限制每個帳號只能兌換乙次，不",
        "  能重複兌換。",
                                                    };

    /// <summary>
    /// Help text on how won prizes are delivered and how winners of physical prizes send in their
    /// claim details.
    /// </summary>
    public static string[] HowBarterMsg =
        new string[] { 
        "1.景品發放說明：",
        "  (1)摸彩券、兌換券，將發放至人物『道具欄→其它』。",
        "  (2)序號獎項（例如：咖啡、便利商店點數），",
        "  於兌換後可點擊景品介面右下角→領獎中心，",
        "  該介面點選所成功兌換的序號獎項圖示即會顯示",
        "  相關序號密碼資料，需請玩家自行妥善保管序號資訊，",
        "  以利自行儲值兌獎。",
        "  (3)其餘虛擬獎項(如:金幣、道具)，發放至玩家",
        "  『大廳禮物區』",
        "2.非序號類實體兌換券：",
        "  (1)當參加摸彩中獎或直接換取的景品為實體獎項時，",
        "  必需請得獎貴賓完成領獎資訊填寫、回傳，以保障您的",
        "  領獎權益。",
        "  (2)各位得獎貴賓可至『景品>右下角『領獎中心』",
        "  可開啟等待玩家兌獎的各式獎項相關列表，直接點擊",
        "  實體獎項圖示，即可開啟『領獎資訊』填寫介面，",
        "  依序完成領獎資訊填寫、回傳。",
        "  (3)領獎資訊每個帳號只需填寫一次，已完成資訊填寫",
        "  者，若非想要更改相關資料，於下次活動兌獎時，將不",
        "  需要重複填寫，只需依介面提示操作回傳兌獎。",
                                                    };

    /// <summary>
    /// Message keys indexed by error code, with code 0 mapped to an empty string; a code of 11 or
    /// more falls outside the array and throws IndexOutOfRangeException.
    /// </summary>
    public static string[] ErrMsg =
        new string[] {   string.Empty      ,//0
                         "60228"           ,//1
                         "60016"           ,//2
                         "60229"           ,//3
                         "60230"           ,//4
                         "60231"           ,//5
                         "60232"           ,//6
                         "60015"           ,//7
                         "60002"           ,//8
                         "60118"           ,//9
                         "60233"           ,//10
                        };

    /// <summary>
    /// Message keys for the result code of a fill-out submission, indexed 0 to 9: codes 1 and 2
    /// share one key, codes 5 to 7 map to empty strings, and any code outside 0–9 throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static string[] SendFillOutData_ErrMsg =
        new string[] { "60234"             ,//0
                       "60163"             ,//1
                       "60163"             ,//2
                       "60235"             ,//3
                       "60236"             ,//4
                       string.Empty        ,
                       string.Empty        ,
                       string.Empty        ,//7
                         "60179"             ,//8
                         "60165"             ,//9
                        };
}
