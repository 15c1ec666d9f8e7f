/*
 * Splits a prize's explanation text into display rows for a recycling scroll list. Setting
 * SerialID clears the list, breaks each newline-separated line of the record's detail text into
 * rows no wider than 41 width units, keeps NGUI [RRGGBB] colour tags across wrapped rows, and adds
 * each row through the hiding Add. Rows past the pooled slots are stored as data only, and
 * OnUpdateItem later fills recycled slots from them by real index.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class OUIFreePrizeItemExplainList : OUIBaseList
{
    private int mSerialID;

    /// <summary>
    /// UI指標
    /// </summary>
    public TUI_Shop UI
    {
        get { return GetUI(); } 
    }

    /// <summary>
    /// serial
    /// </summary>
    public int SerialID
    {
        get { return mSerialID; }
        set { SetSerialID(value); }
    }

    /// <summary>
    /// initial list
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.Shop);

        this.Bounds = new Vector4(0, 0, 450, 250);
        this.Direction = eDirection.Vertical;
        this.ItemCount = 8;
        this.ItemHeight = 30;
        this.ItemWidth = 430;
        this.FixX = -125;
        this.FixY = 106;
    }

    /// <summary>
    /// 更新項目
    /// </summary>
    /// <param name="go">裝入的物品</param>
    /// <param name="wrapIndex"></param>
    /// <param name="realIndex"></param>
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        // The stored info at this index is an rExplain row added by SetSerialID.
        rExplain vData = GetInfo<rExplain>(realIndex);//當getinfo出來，此圖為轉換過的物件 所以info裡存的是rexplain解釋
        OUIFreePrizeItemExplainInfo vExplain = go.GetComponent<OUIFreePrizeItemExplainInfo>();
        
        if (vExplain != null)
        {
            vExplain.Index = realIndex;
            vExplain.Msg = vData.Explain;
            
            
        }

    }

    /// <summary>
    /// 設定serial
    /// </summary>
    /// <param name="vSerialID"></param>
    private void SetSerialID(int vSerialID)
    {
        mSerialID = vSerialID;
        Clear();
        rExchange vData = GameInfo.DataMgr.Data_Exchange.GetDataBySerialID(mSerialID);
        // Empty lines still produce a row, so blank lines in the text stay as vertical gaps.
        string[] vTest = Regex.Split(Const_Common.GetDataGameString(vData.Detail), "\n", RegexOptions.IgnoreCase);

        // i is the current source line, j is the character offset where the next row starts within
        // it, and x counts the characters consumed by the current row, colour tags included.
        byte i = 0;
        int j = 0, x=0;

        bool vIsChange = true;
        bool vIsFind = false;
        Color testcolor=new Color();
        
        rExplain vTempDetail=new rExplain();
         while (i < vTest.Length)
        {
      
        int vCount=0;
        char[] ss =vTest[i].ToCharArray();
           ;
            //擷取出翻轉字元中的單字碼
        for (int z = j; z < ss.Length; z++)
        {
            // Character width is its byte length in the system default encoding, capped at 2
            // below, so multi-byte characters count double.
            int vChangeLine = System.Text.Encoding.Default.GetBytes(ss[z].ToString()).Length;

            if (ss[z].ToString()=="[")
            {
                // A tag is accepted only if the six characters after '[' parse as a colour that
                // re-encodes to the same uppercase hex; otherwise the '[' is treated as an
                // ordinary character.
                if (z + 7 < ss.Length && ss[z+7].ToString()=="]")
                {
                    testcolor = NGUIText.ParseColor24(vTest[i], z+1);

                    if (NGUIText.EncodeColor24(testcolor)==vTest[i].Substring(z+1,6).ToUpper())
                    {
                        vIsFind=true;
                    vTempDetail.Explain=vTempDetail.Explain+"["+NGUIText.EncodeColor24(testcolor)+"]";

                        // Skipping 8 characters moves past the whole [RRGGBB] tag; the tag adds to
                        // x but not to the width count.
                        z+=8;
                        x+=8;

                    }
                          

                 
                }
                if (z >= ss.Length)
                {
                    break;
                }
                vChangeLine = System.Text.Encoding.Default.GetBytes(ss[z].ToString()).Length;
                
            }

            if (vChangeLine>2)
            {
                vChangeLine=2;
            }


            // Example: for a line of 30 double-width characters, 20 fit for a width of 40, the
            // 21st would reach 42, so the row ends and the next row starts at j = 20.
            if (vCount+vChangeLine>41 )
            {

                vIsChange=false;
                break;
            }

            vCount=vCount+vChangeLine;
            x++;
            vTempDetail.Explain = vTempDetail.Explain + ss[z].ToString();
        }
            Add(vTempDetail,false);

            if (vIsChange==false)
            {
            // The next row of the same line resumes right after the characters consumed so far.
            j=j+x;
            vIsChange=true;
            // A wrapped row starts again with the last colour found, so coloured text keeps its
            // colour on the next row.
            if (vIsFind)
            {
                vTempDetail.Explain = "[" + NGUIText.EncodeColor24(testcolor) + "]";
            }
            else
            {
                vTempDetail.Explain=string.Empty;
            }
            
            }
            else
            {
            // The line is finished, so the colour carry-over and start offset are reset before
            // moving to the next line.
            vTempDetail.Explain=string.Empty;
            vIsFind=false;
                j=0;
                i++;
               
            }

             x=0;
    
        }

        Reset();
    }

    private TUI_Shop GetUI()
    {
        return (TUI_Shop)mUI;
    }



//翻轉行後的添加
    public new void Add(rExplain vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
            mInfo = new List<object>();
        mInfo.Add(vInfo);
        if (!CheckNeedAddItem())
        {
            // When no slot is created, a non-repeating wrap content only has its index range
            // widened to cover every stored row.
            if (!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }
        GameObject vSlot = GameObject.Instantiate(Item) as GameObject;
        OUIFreePrizeItemExplainInfo vInfoSlot = vSlot.AddComponent<OUIFreePrizeItemExplainInfo>();
        vInfoSlot.List = this;
        vInfoSlot.Msg = vInfo.Explain;

        // The created slot is passed to the base list's slot overload.
        Add(vInfoSlot, vIsSort);
    }
}
