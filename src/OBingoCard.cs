/*
 * Drives one 5×5 bingo card view. Awake attaches an OBingoGrid to each of the 25 numbered children
 * and remembers the card's resting position. Assigning Card copies the data's numbers and hit
 * flags onto the grids, hides the card when its ID is 0, and then scans the winning patterns.
 * SetHit records a hit in both the grid view and the card data and rescans, so any pattern one
 * cell short flags its missing cell as WillBingo and shows the flash object. While the owning
 * OBingo reports a page move, grid animations are stopped and the flash is hidden every frame.
 */
using UnityEngine;

public class OBingoCard : MonoBehaviour
{
    private Vector3 mPosition = Vector3.zero;
    private int mIndex = 0;
    private rBingoCard mCard = default;
    public OBingo   mUI = null;
    private OBingoGrid[] mGrid = null;
    /// <summary>
    /// Winning patterns as row-major indices (row*5+col): five rows, five columns, two diagonals,
    /// and a thirteenth of the four corners plus the centre; for example {2,7,12,17,22} is the
    /// middle column.
    /// </summary>
    private int[][] mLine = new int[][]
        {
            new int[]{0, 1, 2, 3, 4},
            new int[]{5, 6, 7, 8, 9},
            new int[]{10, 11, 12, 13, 14},
            new int[]{15, 16, 17, 18, 19},
            new int[]{20, 21, 22, 23, 24},
            new int[]{0, 5, 10, 15, 20},
            new int[]{1, 6, 11, 16, 21},
            new int[]{2, 7, 12, 17, 22},
            new int[]{3, 8, 13, 18, 23},
            new int[]{4, 9, 14, 19, 24},
            new int[]{0, 6, 12, 18, 24},
            new int[]{20, 16, 12, 8, 4},
            new int[]{0, 4, 24, 20, 12}
        };
        
    private GameObject mFlash = null;
	
	#region property
	public int Index
	{
		get { return mIndex; }
		set
		{
			mIndex = value;
		}
	}
	
	public rBingoCard Card
	{
		get { return mCard; }
		set
		{
		    SetTable(value);
		}
	}
	#endregion
	
	// Use this for initialization
	void Awake() 
	{
	    mCard = new rBingoCard(true);
		mGrid = new OBingoGrid[25];
		
		for (int i = 0; i < mGrid.Length; ++i)
		{
		    string _Path = (i + 1).ToString("00");
			// Children "01" to "25" must all exist, since a missing one makes FindChild return
			// null and .gameObject throw; grid i gets Index i+1 to match its child name.
			mGrid[i] = transform.FindChild(_Path).gameObject.AddComponent<OBingoGrid>();
			mGrid[i].Index = i + 1;
			mGrid[i].mUI = this;
		}
		
		if (transform.FindChild("Flash") != null)
		{
		    mFlash = transform.FindChild("Flash").gameObject;
		    mFlash.SetActive(false);
		}
		
		// Saved so that SetTable and Clear can bring the card back after it has been parked
		// off-screen.
		mPosition = transform.localPosition;
	}
	
	void Update()
	{
	    UpdateGridAnim();
	    UpdateCardFlash();
	}
	
	void UpdateGridAnim()
	{
	    if (mUI == null) return ;
	    
	    if (mUI.mIsMovePage == false) return ;
	    
	    for (int i = 0; i < mGrid.Length; ++i)
	    {
	        mGrid[i].StopAnim();
	    }
	}
	
	void UpdateCardFlash()
	{
	    if (mUI == null || mFlash == null) return ;
	    
	    if (mUI.Stage == Const_Bingo.Stage.Bingo)
	    {
	        StopFlash();
	        return ;
	    }
	    
	    if (mUI.mIsMovePage == true)
	    {
	        // mFlash is known to be non-null here and below, checked at the top of this method.
	        mFlash.SetActive(false);
	        return ;
	    }
	    
	    if (mFlash.activeSelf == true) return ;
	    
	    for (int i = 0; i < mGrid.Length; ++i)
	    {
	        if (mGrid[i].WillBingo == true)
	        {
	            mFlash.SetActive(true);
	            break;
	        }
	    }
	}
	
	public void Free()
	{
	    if (mGrid == null) return ;
	    
	    for (int i = 0; i < mGrid.Length; ++i)
	    {
	        mGrid[i].Free();
	        mGrid[i] = null;
	    }
	}
	
	private void SetTable(rBingoCard value)
	{
	    mCard = value;
	    Clear();
	    
	    // A card with ID 0 is parked 2000 units up instead of shown, and its grids stay cleared.
	    if (value.ID == 0)
	    {
	        transform.localPosition = new Vector3(0, 2000, 0);
	        return ;
	    }
	    
	    transform.localPosition = mPosition;
	    
	    for (int i = 0; i < mGrid.Length; ++i)
	    {
	        mGrid[i].StopAnim();
	        mGrid[i].Number = mCard.Grid[i].Number;
	        
	        if (mCard.Grid[i].IsHit == true)
	        {
	            // Cells already hit in the data get their marker without animation or sound.
	            mGrid[i].SetHit(false);
	        }
	    }
	    
	    CheckBingo();
	}
	
	public void Clear()
	{
	    for (int i = 0; i < mGrid.Length; ++i)
	    {
	        mGrid[i].Clear();
	    }
	    
	    transform.localPosition = mPosition;
	    
	    if (mFlash != null)
	        mFlash.SetActive(false);
	}
	
	public void SetHit(int vIndex, int vNumber)
	{
	    // The hit is ignored unless the cell at vIndex holds vNumber; the particle and sound play
	    // only when no page move is under way.
	    if (mCard.Grid[vIndex].Number != vNumber) return ;
	    
	    mGrid[vIndex].SetHit( !mUI.mIsMovePage );
	    mCard.Grid[vIndex].IsHit = true;
	    CheckBingo();
	}
	
	/// <summary>
	/// Unlike SetHit, this does not record the hit in mCard or rerun CheckBingo.
	/// </summary>
	public void CheckNumber(int vNumber)
	{
		for (int i = 0; i < mGrid.Length; ++i)
		{
			if (mGrid[i].Number != vNumber) continue ;
			
			mGrid[i].SetHit(true);
			break;
		}
	}
	
	public void SetBingoNumber(int vNumber)
	{
		for (int i = 0; i < mGrid.Length; ++i)
		{
			if (mGrid[i].Number != vNumber) continue ;
			
			mGrid[i].IsBingo = true;
			break ;
		}
	}
	
	public void PlayHitSound()
	{
	    mUI.PlayHitSound();
	}
	
	/// <summary>
	/// For each pattern, counts hit cells and keeps the index of an unhit one; when exactly 4 of 5
	/// are hit, that index is the missing cell. Example: row {5..9} with 5, 6, 8 and 9 hit gives
	/// _WillBingo = 7. Flags are only set here, never cleared.
	/// </summary>
	private void CheckBingo()
	{
	    for (int i = 0; i < mLine.Length; ++i)
	    {
	        int _Count      = 0;
            int _WillBingo  = 0;
            
	       for (int j = 0; j < mLine[i].Length; ++j)
	       {
	           int _Index = mLine[i][j];
	           if (mCard.Grid[_Index].IsHit == true)
	           {
	               ++_Count;
	           }
	           else
	           {
	               _WillBingo = _Index;
	           }
	       }
	       
	       if (_Count == 4)
	       {
	            mGrid[_WillBingo].WillBingo = true;
	            if (mFlash != null)
	                mFlash.SetActive(true);
	        }
	    }
	}
	
	public void StopFlash()
	{
	    if (mFlash != null)
	        mFlash.SetActive(false);
	}
}
