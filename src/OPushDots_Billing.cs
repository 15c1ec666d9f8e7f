/*
 * Shows the settlement panel as nine labels filled from an integer array, with three entries
 * formatted as multipliers. Awake caches the labels, clears them and parks the panel; Appear
 * brings it back at (0, 9) and plays the billing sound.
 */
using UnityEngine;

public class OPushDots_Billing : MonoBehaviour
{
    private UILabel[] mBillingLabel;
    public TAudio mAud_Billing;
    private Vector3 mPosition = new Vector3(0f, 9f, 0f);


    void Awake()
    {
        mBillingLabel = new UILabel[9];
        for (int i = 0; i < mBillingLabel.Length; i++)
        {
            // Labels come from children named 01 to 09 (index plus one, two digits).
            mBillingLabel[i] = this.transform.FindChild((i + 1).ToString("00")).GetComponent<UILabel>();
        }

        Clear();
        DisAppear();
    }

    private void Clear()
    {
        for (int i = 0; i < mBillingLabel.Length; i++)
        {
            mBillingLabel[i].text = string.Empty;
        }
    }

    public void Appear()
    {
        this.transform.localPosition = mPosition;
        if (mAud_Billing != null)
            mAud_Billing.Play();
    }

    public void DisAppear()
    {
        this.transform.localPosition = new Vector3(0f, 10000f, 0f);
    }

    public void SetBilling(int[] vResult)
    {
        for (int i = 0; i < vResult.Length; i++)
        {
            string vString = vResult[i].ToString();
            // Entries 0, 2 and 4 are multipliers. A value of 1 or less shows nothing; otherwise X
            // is prefixed, so 3 becomes X3 while 1 becomes blank.
            if (i == 0 || i == 2 || i == 4)
            {
                if (vResult[i] <= 1)
                    vString = string.Empty;
                else
                    vString = "X" + vString;
            }

            // Results beyond the nine labels end the loop. A shorter array leaves the remaining
            // labels with their previous text.
            if (i >= mBillingLabel.Length)
                return;

            mBillingLabel[i].text = vString;
        }
    }

    public void Free()
    {
        for (int i = 0; i < mBillingLabel.Length; i++)
        {
            mBillingLabel[i] = null;
        }
    }
}
