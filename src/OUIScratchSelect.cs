// 選刮一覽表格
using UnityEngine;

public class OUIScratchSelect : OUIBaseList
{
    ushort mPageCount   = 0;

    GameObject mItem;

    #region Accessor[屬性存取]

    public ushort PageCount { get { return mPageCount; } }
    public GameObject Item { set { mItem = value; } }

    public TUI_ScratchSelect UI
    {
        get
        {
            return GetUI();
        }
    }

    #endregion
    protected override void Awake()
    {
        // Binds to the scratch-select screen, so the UI property can cast it to TUI_ScratchSelect.
        fUI = GameInfo.UIMgr.GetUI(eUI.ScratchSelect);
    }

    public void CreatItem(GameObject vParent)
    {
        // The Item template must be set before this call.
        mPageCount = CheckPageCount(UI.Count);

        for (int i = 0; i < mPageCount; i++)
        {
            GameObject vItemGo = GameObject.Instantiate(mItem) as GameObject;
            vItemGo.transform.parent = vParent.transform;
            vItemGo.name = i.ToString();
            // Pages sit 700 units apart along x; for example, the third page is at 1400.
            vItemGo.transform.localPosition = new Vector3((i) * 700, 0f, 0f);
            vItemGo.transform.localScale = Vector3.one;
        }
    }

    private TUI_ScratchSelect GetUI()
    {
        return fUI as TUI_ScratchSelect;
    }

    private ushort CheckPageCount(ushort vTotalCount)
    {
        // Rounds up when dividing by 9 per page: 19 gives 3 pages, 18 gives 2 and 0 gives none.
        ushort vLast = (ushort)(vTotalCount % 9);

        if (vLast > 0)
        {
            vLast = (ushort)(vTotalCount / 9 + 1);
        }
        else
        {
            vLast = (ushort)(vTotalCount / 9);
        }

        return vLast;
    }

    public void DeleteObj()
    { 
        for (int i = 1; i <= 9; i++)
        {
            // Builds the child names "01" through "09".
            Destroy(fUI.FindChild("Panel_ScratchSelect/Panel_Main/Panel_List/" + "0" + i) as UnityEngine.Object);
        }
    }
}
