using UnityEngine;

//관리를 용의하게 하기 위해서 Class로 선언 한것임.
//테이블에 배팅칩 위치 정보등을 얻기 위해서 선언한 Class임.
public class rTableBetCoin
{
    public GameObject[] BetKind_BetChip;
    public UISprite[][] BetKind_MoveBetChip;
    public GameObject[] BetNumObj;
    public UILabel[] BetKindNum;

    public rTableBetCoin()
    {
        // Twice as many chip slots as the 29 bet kinds, each slot holding up to 10 moving chip
        // sprites.
        BetKind_BetChip = new GameObject[58];
        BetKind_MoveBetChip = new UISprite[58][];

        for (int i = 0; i < 58; i++) BetKind_MoveBetChip[i] = new UISprite[10];

        // One label and object per bet kind, matching the 29 entries used by the bet data.
        BetNumObj = new GameObject[29];
        BetKindNum = new UILabel[29];
    }
}
