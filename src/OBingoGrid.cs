/*
 * Shows one bingo cell: child "N" labels its number, child "R" is the hit marker, and optional
 * children "Flash" and "P" provide a highlight sprite and an effect object. The owning OBingoCard
 * sets Number and WillBingo and calls SetHit, Clear and StopAnim. While WillBingo is set, Update
 * rotates the Flash sprite's hue every frame until a hit or Clear turns it white. A hit with
 * particles requested plays the Animation and asks the card for the hit sound.
 */
using UnityEngine;

public class OBingoGrid : MonoBehaviour
{
    /// <summary>
    /// Sprite shown on the hit marker: the bingo sprite replaces it only if IsBingo was already set
    /// when SetHit runs, and Clear restores the hit sprite.
    /// </summary>
    private const string mHitSpriteName = "UI_B_04";
    private const string mBingoSpriteName = "UI_B_11";
    
    private int mIndex = 0; // 1~25
    private int mNumber = 0;
    private bool mIsBingo = false;
    private bool mWillBingo = false;
    
	public OBingoCard     mUI = null;
	public Animation      mAnim = null;
	public GameObject     mHit = null;
	public UILabel        mLabel = null;
	public GameObject     mEffect = null;
    public UISprite       mHit_Sprite = null;
    public UISprite       mFlash_Sprite = null;
    
	#region property
	public int Index
	{
		get { return mIndex; }
		set
		{
			mIndex = value;
		}
	}
	
	public int Number
	{
		get { return mNumber; }
		set
		{
			SetNumber(value);
		}
	}
	
    public bool IsBingo
    {
        get { return mIsBingo; }
        set 
        {
            mIsBingo = value;
        }
    }
    
    public bool WillBingo
    {
        get { return mWillBingo; }
        set
        {
            SetWillBingo(value);
        }
    }
	#endregion
    
    void Awake() 
    {
        mAnim      = transform.GetComponent<Animation>();
    
        // Children "R" and "N" must exist, because the calls on FindChild's result would throw
        // otherwise.
        mHit       = transform.FindChild("R").gameObject;
        mHit_Sprite = mHit.GetComponent<UISprite>();
        
        mLabel     = transform.FindChild("N").GetComponent<UILabel>();
        
        if (transform.FindChild("Flash") != null)
            mFlash_Sprite = transform.FindChild("Flash").GetComponent<UISprite>();
        
        if (transform.FindChild("P") != null)
           mEffect     = transform.FindChild("P").gameObject;
        if (mHit != null)
           mHit.SetActive(false);
           
        mIsBingo = false;
        mWillBingo = false;
        
        if (mFlash_Sprite != null)
        {
            mFlash_Sprite.color = Color.red;
        }
    }

    
    void Update()
    {
        // Each frame feeds the current colour back in, so the hue advances 10 degrees per frame.
        if (mFlash_Sprite != null && mWillBingo == true)
        {
            mFlash_Sprite.color = GetCycleColor(mFlash_Sprite.color);
        }
    }
    
    /// <summary>
    /// Finds the hue in degrees from which channel is smallest, adds 10, and rebuilds RGB with the
    /// same min and max channels. Example: (1, 0.588, 0.588) has min at b, so hue =
    /// 60*(0.588-1)/0.412+60 = 0; it becomes 10/360, H = 0.167, X = 0.412, T = 0.069, and the
    /// result is (1, 0.657, 0.588).
    /// </summary>
    Color GetCycleColor(Color vColor)
    {
               // http://stackoverflow.com/questions/4057513/how-do-i-programatically-change-the-hue-of-a-color
        // 0. Convert the RGB values to HSV values  
        // 1. Add 0.1 to the hue value if the initial hue-value is below 1.0 else set the hue-value to 0.0  
        // 2. Convert the HSV values to HSL to get our new color in RGB   
        
        //Get the HUE value of the current Color
        float hue = 0f;
   
        float min = Mathf.Min(vColor.r, vColor.g, vColor.b);
        float max = Mathf.Max(vColor.r, vColor.g, vColor.b);

        if (min == max) {
            hue = 0;
        } else if (min == vColor.b) {
            hue = (60 * (vColor.g - vColor.r) / (max - min)) + 60;
        } else if (min == vColor.r) {
            hue = (60 * (vColor.b - vColor.g) / (max - min)) + 180;
        } else if (min == vColor.g) {
            hue = (60 * (vColor.r - vColor.b) / (max - min)) + 300;
        } 

        if (hue == 360) { hue = 0; }
		
		//Evaluate the Hue; this is the part that changes the hue
        if (hue < 360) 
        { 
            hue += 10; 
        } 
        
        //Normalise the Hue
        hue = hue/360;
        
        //Convert HSV to RGB Colors
        var C = max;
        var X = max - min;
        // With m = X, the base term C - m equals the smallest channel, so saturation and
        // brightness are kept and only the hue moves.
        var m = X;

        // H is the hue sector, in the range 0 to 6, that picks which channels get X and T below.
        var H = Mod(hue, 1) * 6;
        var T = X * (1 - Mathf.Abs(Mod(H, 2) - 1));

        Vector3 rgb = (C - m) * Vector3.one;

        if (0 <= H && H < 1)
            rgb += new Vector3(X, T, 0);
        else if (1 <= H && H < 2)
            rgb += new Vector3(T, X, 0);
        else if (2 <= H && H < 3)
            rgb += new Vector3(0, X, T);
        else if (3 <= H && H < 4)
            rgb += new Vector3(0, T, X);
        else if (4 <= H && H < 5)
            rgb += new Vector3(T, 0, X);
        else if (5 <= H && H < 6)
            rgb += new Vector3(X, 0, T);

        // The three-argument Color constructor sets alpha to 1.
        Color ColorRGBA = new Color(rgb.x, rgb.y, rgb.z);
        return ColorRGBA;
	    }
	    
	    /// <summary>
	    /// Floor-based remainder that stays in [0, b) for positive b even when a is negative, for
	    /// example Mod(-0.5, 1) = 0.5.
	    /// </summary>
	    float Mod(float a, float b)
	    {
	        return (a - Mathf.Floor(a / b) * b);
	    }
    
    public void Free()
    {
        mHit_Sprite = null;
        mAnim = null;
        mHit = null;
        mLabel = null;
    }
    
    private void SetNumber(int value)
    {
        mNumber = value;
        mLabel.text = value.ToString();
    }
    
    /// <summary>
    /// Returns the cell to its blank state: no number, no bingo flags, white flash, and the hit
    /// marker hidden with its normal sprite.
    /// </summary>
    public void Clear()
    {
        mIsBingo = false;
        mWillBingo = false;
        mNumber  = 0;
        mLabel.text = string.Empty;
        
        if (mAnim != null)
            mAnim.Stop();
        
        if (mFlash_Sprite != null)
        	mFlash_Sprite.color = Color.white;
        mHit_Sprite.spriteName = mHitSpriteName;
        mHit.SetActive(false);
    }
    
    public void SetHit(bool vIsShowParticle)
    {
        // An already visible marker makes repeated calls do nothing, so the animation and sound
        // play at most once per hit.
        if (mHit.activeSelf == true) return ;
        
        if (mIsBingo == true)
        {
            mHit_Sprite.spriteName = mBingoSpriteName;
        }
        
        mHit.SetActive(true);
        
        // Clears the pending-bingo state so Update stops cycling the flash colour.
        mWillBingo = false;
        if (mFlash_Sprite != null)
        	mFlash_Sprite.color = Color.white;
        
        if (mAnim != null && vIsShowParticle == true)
        {
            mAnim.Play();
            // mUI is set by OBingoCard.Awake; a grid without it would throw here.
            mUI.PlayHitSound();
        }
    }
    
    public void StopAnim()
    {
        if (mAnim == null) return ;
        
        // The effect under "P" is optional, so it is checked before being hidden.
        mAnim.Stop();
        // mEffect is only assigned when child "P" exists, so it is checked before use.
        if (mEffect != null)
            mEffect.SetActive(false);
    }
    
    void SetWillBingo(bool value)
    {
        // Sets the pale-red starting colour whatever the value; only a true value makes Update
        // then cycle it.
        mWillBingo = value;
        
        if (mFlash_Sprite != null)
        	mFlash_Sprite.color = new Color(1.0f, 0.5882353f, 0.5882353f, 1.0f);
    }
}
