/*
 * Keeps one player's three-card hand: flat UI card textures, the 3D look-card table, mesh and
 * animation, card numbers and colors, and drag input state.
 */
using UnityEngine;

//銀行卡資料
public class rBankCard
{
	//===========================================
	//玩家的牌
	public UITexture[] CardTex;
	//===========================================
	//3D牌
	//牌桌
	public GameObject LookCardBase;
	//背景
	public GameObject LookCardBackground;
	//面模
	public SkinnedMeshRenderer LookCardMesh;
	//動畫
	public Animation LookCardAni;
	//動畫狀態
	public AnimationState LookCardAniState;

	public byte[] Number;
	public byte[] CardColor;
	public byte MoveKind;
	public bool IsPress;
	public Vector3 LastMousePos;
	public bool IsOpen;

    /// <summary>
    /// The constructor sets CardTex, Number and CardColor to three entries each, one per card. The
    /// 3D mesh and animation references start null.
    /// </summary>
    public rBankCard()
    {
		CardTex = new UITexture[3];
		LookCardMesh = null;
		LookCardAni = null;
		LookCardAniState = null;
		Number = new byte[3];
		CardColor = new byte[3];
		MoveKind = 0;
		IsPress = false;
		LastMousePos = Vector3.zero;
		IsOpen = false;
    }
};
