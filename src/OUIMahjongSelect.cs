/*
 * Builds the paged table selection view. CreateItem clones one page per six tables, hides the
 * unused slots on the last page, and sets the title text. It also collects the remaining slots'
 * OUIMahjongSelectInfo components into the screen's SelectInfo, in page and slot order. Pages are
 * named by index so the path lookups can find them.
 */
using UnityEngine;

public class OUIMahjongSelect : MonoBehaviour
{
    private TUI_MahjongSelect mUI = null;
    private int mUIPageCount = 0;

    public int PageCount
    {
        get { return mUIPageCount; }
    }
    // Use this for initialization
    void Awake()
    {
        mUI = (TUI_MahjongSelect)GameInfo.UIMgr.GetUI(eUI.MahjongSelect);
    }

    public void CreateItem()
    {
        mUIPageCount = CalPage();

        for (int i = 0; i < mUIPageCount; i++)
        {
            GameObject tItem = GameObject.Instantiate(mUI.ItemList) as GameObject;
            tItem.transform.parent = mUI.Panel_List.transform;
            tItem.transform.localScale = Vector3.one;
            tItem.transform.localPosition = new Vector3(i * 650, 0, 0);
            tItem.name = i.ToString();
        }

        // Hides slots from Slot06 downward on the last page. With TableCount 8 there are 2 pages
        // and i starts at 2, so Slot06 to Slot03 of page 1 are hidden, leaving 8 visible slots.
        for (int i = 6 - (mUIPageCount * 6 - mUI.TableCount), j = 6; i < j; j--)
        {
            mUI.FindChild("Panel_MahjongSelect/Panel_Main/Panel_List/" + (mUIPageCount - 1).ToString() + "/Slot0" + j.ToString()).SetActive(false);
        }

        for (int k = 0; k < mUIPageCount; k++)
        {
            for (int j = 0; j < 6; j++)
            {
                GameObject tmpSelect = mUI.FindChild("Panel_MahjongSelect/Panel_Main/Panel_List/" + (k).ToString() + "/Slot0" + (j + 1).ToString());
                if (tmpSelect != null && tmpSelect.activeSelf)
                {
                    OUIMahjongSelectInfo tmpInfo = tmpSelect.GetComponent<OUIMahjongSelectInfo>();
                    mUI.SelectInfo.Add(tmpInfo);
                }
            }
        }

        UILabel tmpPage = mUI.FindChild("Panel_MahjongSelect/Panel_Main/Title/Value").GetComponent<UILabel>();
        tmpPage.text = Const_Common.GetDataString(65020) + Const_Common.GetDataString(45701);
        tmpPage.MakePixelPerfect();
    }

    private int CalPage()
    {
        int tPage = 0;
        // Rounds TableCount up to whole pages of six, with at least one page: 13 gives 3, and 0
        // gives 1.
        tPage = mUI.TableCount / 6;
        if ((float)mUI.TableCount / 6 > tPage)
        {
            tPage += 1;
        }
        if (tPage == 0) tPage = 1;
        return tPage;
    }
}
