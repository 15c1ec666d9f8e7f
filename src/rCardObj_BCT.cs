/*
 * Holds the state and scene references for one card hand: three card textures and byte values, a
 * point label and a card count. It also keeps the fields used while a card is being looked at,
 * such as the press and open flags, the last mouse position, animation, mesh, a timer and the name
 * label.
 */
using UnityEngine;

public class rCardObj_BCT
{
    public UITexture[] Card_Tex ;
    public  byte[] Card_Value ;
    public UILabel Card_Point ;
    public byte Card_Num;
    public GameObject Card_LookCard;
    public byte Card_LookSeatIdx;
    public AnimationState Card_AniStage;
    public Animation Card_Ani;
    public bool Card_Press;
    public bool Card_IsOpen;
    public Vector3 Card_OldMousePos;
    public GameObject Card_LookBG;
    public SkinnedMeshRenderer Card_Mesh;
    public float Card_LookCardTime;
    public GameObject Card_GodCard;
    public bool Card_IsLookCardOver;
    public UILabel Card_LookCardName;
    public GameObject Card_Arrow;

    
    public rCardObj_BCT()
    {
        // Both arrays are sized for three cards, indexed 0 to 2. The texture slots start null and
        // the values start at 0.
        Card_Tex = new UITexture[3];
        Card_Value = new byte[3];
        Card_Point = new UILabel();
        Card_Num = 0;
        Card_LookCard = null ;
        Card_LookSeatIdx = 0 ;
        Card_AniStage = null ;
        Card_Ani = null ;
        Card_Press = false ;

        Card_IsOpen = false ;
        Card_OldMousePos = Vector3.zero ;
        Card_LookBG = null ;
        Card_Mesh = null ;
        Card_LookCardTime = -11.0f ;
        Card_GodCard = null ;
        Card_IsLookCardOver = false ;
        Card_LookCardName = null;
        Card_Arrow = null;
    }
}
