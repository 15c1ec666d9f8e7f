/*
 * Splits a question-and-answer text, fetched from Const_Common by page number, into rows no wider
 * than mLength bytes and shows them in a pooled vertical list on the shop UI. Setting Page to 1, 2
 * or 3 sets SerialID. The SerialID setter clears the list, walks each newline-separated line of
 * the text, emits a row whenever the width budget runs out, and calls Reset once at the end. Each
 * row is stored through Add, and OnUpdateItem later copies a row's Msg into whichever pooled item
 * shows it. Color tags are copied into rows without counting toward width, and an active color is
 * repeated at the start of each wrapped row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public class OUIFreePrizeQnAList : OUIBaseList
{
    private int mPage = 0;
    private int mSerialID = 0;

    /// <summary>
    /// Width budget per row in Encoding.Default bytes, with each character counted as at most 2;
    /// with 50, a row holds 50 single-byte or 25 double-byte characters.
    /// </summary>
    public int mLength = 50; // 字數
    /// <summary>
    /// Base key for the text lookup: SerialID n reads key QnANum + n - 1, so SerialID 1 reads key
    /// 45678.
    /// </summary>
    public int QnANum = 45678;

    #region Property

    public TUI_Shop UI { get { return GetUI(); } }

    public int Page { get { return mPage; } set { SetPage(value); } }

    public int SerialID { get { return mSerialID; } set { SetSerialID(value); } }

    #endregion

    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.Shop);
        Bounds = new Vector4(-10, 0, 600, 320);
        Direction = eDirection.Vertical;

        // Eight pooled item objects of 600 by 40 are recycled vertically inside Bounds.
        ItemCount = 8;
        ItemHeight = 40;
        ItemWidth = 600;
        FixY = 136;
    }

    private void SetSerialID(int vSerialID)
    {
        mSerialID = vSerialID;
        Clear();

        string MsgStr = Const_Common.GetDataString(QnANum + SerialID - 1);
        string[] QnAList = Regex.Split(MsgStr, "\n", RegexOptions.IgnoreCase);

        // Len is the index in the current line where the next row starts. LastLen counts the
        // characters the row being built has consumed, color tags included. tmpAsIIStr holds a run
        // of letters not yet committed, so that a whole word can move to the next row.
        byte row = 0;
        int Len = 0; // 計算字數
        int LastLen = 0;
        bool isOk = true;
        bool tmpHaveColorTag = false; // 如果有顏色
        Color tmpColor = new Color();
        rQnAMsg msg = new rQnAMsg();
        string tmpAsIIStr = string.Empty;
        // row advances only when a line is finished; a wrapped line keeps the same row index and
        // resumes from Len.
        while (row < QnAList.Length)
        {
            // 總字數
            int Count = 0;
            char[] chars = QnAList[row].ToCharArray();
            for (int i = Len; i < chars.Length; i++)
            {
                int charByte = Encoding.Default.GetBytes(chars[i].ToString()).Length;

                if (chars[i].ToString() == "[") // 判斷字串 [ ffffff ]
                {
                    // A tag is accepted only when a ']' sits seven places on and the six
                    // characters round-trip through ParseColor24 and EncodeColor24, so text like
                    // "[abc]" stays as plain characters.
                    if (i + 7 < chars.Length && chars[i + 7].ToString() == "]")
                    {
                        tmpColor = NGUIText.ParseColor24(QnAList[row], i + 1);
                        if (NGUIText.EncodeColor24(tmpColor) == QnAList[row].Substring(i + 1, 6).ToUpper())
                        {
                            // 換行時自定帶入顏色
                            tmpHaveColorTag = true;
                            msg.Msg += "[" + NGUIText.EncodeColor24(tmpColor) + "]";
                            // Skips the eight tag characters, so i points just past ']'. The tag
                            // is added to LastLen so that Len skips it on a wrap, but not to
                            // Count, so it takes no width.
                            i += 7 + 1;
                            LastLen += 7 + 1; // 除顏色標籤後的字數要增加
                            // A tag at the very end of a line leaves the loop with isOk still
                            // true, so the line counts as finished.
                            if (i >= chars.Length)
                                break;
                        }
                    }
                    // Recomputed because i may now point at the character after the tag.
                    charByte = Encoding.Default.GetBytes(chars[i].ToString()).Length;
                }

                if (charByte > 2) // 怕文字檔中有數字大於2的Byte數
                    charByte = 2;

                // Non-letters are written at once, after flushing any buffered letters that come
                // before them.
                if (CheckAscII(chars[i]))
                {
                    if (Count + charByte > mLength) // 超過長度則換行
                    {
                        isOk = false;
                        break;
                    }
                    else
                    {
                        Count += charByte;
                        LastLen++;
                        msg.Msg += tmpAsIIStr;
                        msg.Msg += chars[i].ToString();
                        tmpAsIIStr = string.Empty;
                    }
                }
                else
                {
                    if (Count + charByte > mLength) // 超過長度則換行
                    {
                        // On overflow, the buffered letters are dropped from this row and LastLen
                        // is wound back by their count. For example, if "abc" is buffered and the
                        // next letter does not fit, LastLen drops by 3 and the next row restarts
                        // at "a".
                        if (tmpAsIIStr != string.Empty)
                        {
                            LastLen -= tmpAsIIStr.Length;
                            tmpAsIIStr = string.Empty;
                        }
                        isOk = false;
                        break;
                    }
                    else
                    {
                        Count += charByte;
                        LastLen++;
                        tmpAsIIStr += chars[i].ToString();
                    }
                }
            }

            // A line that ends inside a word still needs its buffered letters written.
            if (tmpAsIIStr != string.Empty)
            {
                msg.Msg += tmpAsIIStr;
                tmpAsIIStr = string.Empty;
            }
            // Rows are added unsorted, so their order follows the text.
            Add(msg, false);

            if (isOk == false) // 換行
            {
                // On a wrap, the next row resumes at the first unconsumed character and reopens
                // with the last color tag seen, if any.
                Len += LastLen;
                isOk = true;
                
                if (tmpHaveColorTag) // 換行後繼續加入標籤
                {
                    msg.Msg = "[" + NGUIText.EncodeColor24(tmpColor) + "]"; 
                }
                else
                {
                    msg.Msg = string.Empty;
                }
            }
            else
            {
                // Line finished: the color and start index are reset for the next line.
                msg.Msg = string.Empty;
                tmpHaveColorTag = false;
                Len = 0; // 換行重新計算字數
                row++;
            }
            LastLen = 0;
        }

        Reset();
    }

    /// <summary>
    /// Returns false for codes 64 to 90 and 97 to 122 ('@', A–Z, a–z). Returns true for everything
    /// else, including digits, spaces, punctuation and non-Latin characters.
    /// </summary>
    public bool CheckAscII(char vChar)
    {
        // A-Z : 64-90
        // a-z : 97-122
        if (vChar >= 64 && vChar <= 90)
        {
            return false;
        }
        else if (vChar >= 97 && vChar <= 122)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Rebinds a recycled item object to the row at realIndex.
    /// </summary>
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        rQnAMsg vInfo = GetInfo<rQnAMsg>(realIndex);
        OUIFreePrizeQnAInfo Item = go.GetComponent<OUIFreePrizeQnAInfo>();

        if (Item != null)
        {
            Item.Index = realIndex;
            Item.Msg = vInfo.Msg;
        }
    }

    private TUI_Shop GetUI()
    {
        return (TUI_Shop)mUI;
    }

    private void SetPage(int vPage)
    {
        mPage = vPage;

        // Only pages 1 to 3 load text, each using its page number as SerialID; any other value
        // just stores the page and leaves the list as it was.
        switch (mPage)
        {
            case 1:
                SerialID = vPage;
                break;
            case 2:
                SerialID = vPage;
                break;
            case 3:
                SerialID = vPage;
                break;
        }
    }

    public void Add(rQnAMsg vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
        {
            mInfo = new List<object>();
        }

        mInfo.Add(vInfo);

        // When the pool already has enough item objects, only the data grows. The wrap range is
        // widened to cover every stored row unless the wrap content repeats.
        if (!CheckNeedAddItem())
        {
            if (!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }

        GameObject Obj_Item = GameObject.Instantiate(Item) as GameObject;
        OUIFreePrizeQnAInfo Com_Item = Obj_Item.AddComponent<OUIFreePrizeQnAInfo>();

        Com_Item.List = this;
        Com_Item.Msg = vInfo.Msg;

        // Hands the new item to the overload that takes the item component.
        Add(Com_Item, vIsSort);
    }
}
