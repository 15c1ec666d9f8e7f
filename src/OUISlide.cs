/*
 * Turns a horizontal drag into a left or right slide event. OnDrag keeps the drag delta with the
 * largest horizontal magnitude seen; on release OnPress fires EVT_Slide(true) past +20 or
 * EVT_Slide(false) past -20 and clears it. Center and Size share one BoxCollider, found or added
 * on first use.
 */
using UnityEngine;


public class OUISlide : UIEventListener
{
	private TUI_Base mUI = null;
	public TUI_Base UI
	{
		get { return this.mUI; }
		set { SetUI(value); }
	}

	private Vector3 mCenter = Vector3.zero;
	public Vector3 Center
	{
		get { return mCenter; }
		set { SetCenter(value); }
	}
	
	private Vector3 mSize = Vector3.zero;
	public Vector3 Size
	{
		get { return this.mSize; }
		set { SetSize(value); }
	}
	
	private BoxCollider mCollider = null;

	private OnUISlideEvent mEVT_Slide;
	public OnUISlideEvent EVT_Slide
	{
		get { return this.mEVT_Slide; }
		set { SetEVT_Slide(value); }
	}

	private Vector2 mDelta = Vector2.zero;

	private void OnPress(bool vIsPress)
	{
		if (vIsPress)
		{
			return;
		}
		
		if (mDelta.x > 20f) 
		{
			mDelta = Vector2.zero;
			
			if (mEVT_Slide != null) 
			{
				mEVT_Slide(true);
			}

			return;
		}
		
		if (mDelta.x < -20f) 
		{
			mDelta = Vector2.zero;
			
			if (mEVT_Slide != null) 
			{
				mEVT_Slide(false);
			}

			return;
		}
	}

	private void OnDrag(Vector2 vDelta)
	{
		float x = Mathf.Abs(vDelta.x);
		// Example: deltas with x 5, -30, 12 leave -30 stored, so release fires false.
		float y = Mathf.Abs(mDelta.x);
		
		if (x > y)		
		{			
			mDelta = vDelta;
		}
	}

	private void SetUI(TUI_Base vUI)
	{
		mUI = vUI;
	}

	private void SetCenter(Vector3 vCenter)
	{
		mCenter = vCenter;

		// Same lookup as in SetSize, so whichever setter runs first creates the collider and the
		// other reuses it.
		if (mCollider == null)
		{
			mCollider = gameObject.GetComponent<BoxCollider>();

			if(mCollider == null)
			{
				mCollider = gameObject.AddComponent<BoxCollider>();
			}
		}			

		mCollider.center = vCenter;
	}
	
	private void SetSize(Vector3 vSize)
	{
		mSize = vSize;

		if (mCollider == null)
		{
			mCollider = gameObject.GetComponent<BoxCollider>();
			
			if(mCollider == null)
			{
				mCollider = gameObject.AddComponent<BoxCollider>();
			}
		}			
		
		mCollider.size = vSize;
	}

	private void SetEVT_Slide(OnUISlideEvent vEVT_Slide)
	{
		mEVT_Slide = vEVT_Slide;
	}
}
