using UnityEngine;

//------------------------------------------------------------------------------
/// <summary>
/// Handle the gold coin animation
/// </summary>
public class TGoldCoinMgr
{
    /// <summary>
    /// Holds the coin animation object and forwards calls to it; only the constructor and Free
    /// touch the global GameInfo.GoldCoinMgr slot.
    /// </summary>
    private MonoBehaviour mMono;
    private OUIGoldCoins mGoldCoins;

    //------------------------------------------------------------------------------
    /// <summary>
    /// Constructer
    /// </summary>
    /// <param name="vMono"> MonoBehaviour </param>
    public TGoldCoinMgr(MonoBehaviour vMono)
    {
        // Registers itself as the global instance, so a newer manager replaces any earlier one
        // until Free clears the slot.
        GameInfo.GoldCoinMgr = this;
        mMono = vMono;
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// Get GoldCoins
    /// </summary>
    public OUIGoldCoins GoldCoins
    {
        get { return mGoldCoins; }
        // Only stores the reference; nothing is started or stopped on assignment.
        set { SetGoldCoins(value); }
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// Free
    /// </summary>
    public void Free()
    {
        // Clears the global slot and mMono but keeps mGoldCoins.
        GameInfo.GoldCoinMgr = null;
        mMono = null;
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// Set GoldCoins
    /// </summary>
    /// <param name="vMgr"> OUIGoldCoins </param>
    private void SetGoldCoins(OUIGoldCoins vMgr)
    {
        mGoldCoins = vMgr;
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// Stop GoldCoins
    /// </summary>
    public void Stop()
    {
        // GoldCoins must be assigned before calling this; the readiness check reads it directly.
        // Calls made before AllReady are dropped, not queued.
        if (!mGoldCoins.AllReady)
        {
            return;
        }

        mGoldCoins.Stop();
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// Play GoldCoins
    /// </summary>
    public void Play()
    {
        if (!mGoldCoins.AllReady)
        {
            return;
        }

        // Always starts playback with the argument 1.
        mGoldCoins.Play(1);
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// AddCoin GoldCoins
    /// </summary>
    public void AddCoin(int vNum=1)
    {
        if (!mGoldCoins.AllReady)
        {
            return;
        }

        // vNum defaults to 1 coin.
        mGoldCoins.AddCoin(vNum);
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// Back Coin
    /// </summary>
    public void BackCoin(float vSec = 0.0f)
    {
        if (!mGoldCoins.AllReady)
        {
            return;
        }

        // vSec defaults to 0 seconds.
        mGoldCoins.BackCoin(vSec);
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// Set Amount
    /// </summary>
    public void ReSetAmount(int vNum)
    {
        if (!mGoldCoins.AllReady)
        {
            return;
        }

        mGoldCoins.ReSetAmount(vNum);
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// Set X Range
    /// </summary>
    /// <param name="vMin"> float </param>
    /// <param name="vMax"> float </param>
    public void SetXRange(float vMin, float vMax)
    {
        if (!mGoldCoins.AllReady)
        {
            return;
        }

        mGoldCoins.SetXRange(vMin, vMax);
    }
    
    //------------------------------------------------------------------------------
    /// <summary>
    /// Set Y Range
    /// </summary>
    /// <param name="vMin"> float </param>
    /// <param name="vMax"> float </param>
    public void SetYRange(float vMin, float vMax)
    {
        if (!mGoldCoins.AllReady)
        {
            return;
        }

        mGoldCoins.SetYRange(vMin, vMax);
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// Set Begin Pos
    /// </summary>
    /// <param name="vPos"> Vector3 </param>
    public void SetBeginPos(Vector3 vPos)
    {
        if (!mGoldCoins.AllReady)
        {
            return;
        }

        mGoldCoins.SetBeginPos(vPos);
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// Set Target Pos
    /// </summary>
    /// <param name="vPos"> Vector3 </param>
    public void SetTargetPos(Vector3 vPos)
    {
        if (!mGoldCoins.AllReady)
        {
            return;
        }

        mGoldCoins.SetTargetPos(vPos);
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// Get IsStop
    /// </summary>
    public bool GetIsStop()
    {
        // Unlike the other calls, this read has no AllReady gate, but it still needs GoldCoins to
        // be set.
        return mGoldCoins.IsStop;
    }
}
