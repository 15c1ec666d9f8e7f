/*
 * An empty table game. Awake does nothing, Init ends at once, every check returns false and every
 * other override does nothing, so it builds no UI, keeps no state and sends or reads no messages.
 */
using System.Collections;
using LanmeLor.Memory;

public class ORedDog_0_01:OBaseTableGame
{
    /// <summary>
    /// Unlike ORedDog, base.Awake is not called.
    /// </summary>
    protected override void Awake()
    {
    }

    protected override IEnumerator Init()
    {
        yield break;
    }

    /// <summary>
    /// Reports the player as not in game and unable to act or change coins.
    /// </summary>
    protected override bool CheckIsInGame()
    {
        return false;
    }

    protected override bool CheckCanAction()
    {
        return false;
    }

    protected override bool CheckCanChangeCoin()
    {
        return false;
    }

    protected override void DoNewGame()
    {
    }

    protected override void DoBetTimeReciprocal()
    {
    }

    protected override void DoSendBetDelay()
    {
    }

    protected override void DoDealDisplay()
    {
    }

    protected override void DoChipUpdate()
    {
    }

    protected override void DoStageAction()
    {
    }

    protected override void DoClearBetData(object vValue = null)
    {
    }

    protected override void DoSetBeforeBetData()
    {
    }

    protected override void DoContinueBet(object vValue = null)
    {
    }

    protected override void DoChipBet(object vValue = null)
    {
    }

    public override void DoInto(object vValue = null)
    {
    }

    /// <summary>
    /// A new protected method, not an override, with an empty body.
    /// </summary>
    protected void DoRemoveCheckData(object vValue = null)
    {
    }

    public override void DoChangeCoin(object vValue = null)
    {
    }



    public override void DoSetCoinData(object vValue = null)
    {
    }

    protected override void Send_Bet(object iObject = null)
    {
    }

    protected override void Send_ClearBet()
    {
    }

    protected override void Send_ContinueBet()
    {
    }

    protected override void Send_Quit()
    {
    }

    public override void Send_ChangeCoin()
    {
    }

    public override void Rcv_OtherPlayer(ByteArrayBuffer vMsg)
    {
    }

    public override void Rcv_BetResult(ByteArrayBuffer vMsg)
    {
    }

    public override void Rcv_PlayerLeave(ByteArrayBuffer vMsg)
    {
    }

    public override void Rcv_Clearing(ByteArrayBuffer vMsg)
    {
    }

    protected override void Free()
    {
    }
}
