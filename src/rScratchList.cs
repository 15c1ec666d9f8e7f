/*
 * Groups the UI element lists for four scratch-card play types under one object, with one nested
 * holder class per type, because each type shows different kinds and numbers of elements. The
 * rScratchList constructor creates all four holders, and each holder's constructor creates its own
 * lists empty. On a new instance, callers can therefore add elements straight away without null
 * checks. The lists hold number and money labels, red marker objects, gem and kind textures, and
 * line objects, depending on the type.
 */
using UnityEngine;
using System.Collections.Generic;

// 存放刮刮樂各種類的各項UI實例列表
// 因各種類物件數量不同，額外新增階層方便管理及呼叫
public class rScratchList 
{
    public rScratchTypeOneList TypeOneList;
    public rScratchTypeTwoList TypeTwoList;
    public rScratchTypeThreeList TypeThreeList;
    public rScratchTypeFourList TypeFourList;

    public rScratchList()
    {
        TypeOneList = new rScratchTypeOneList();
        TypeTwoList = new rScratchTypeTwoList();
        TypeThreeList = new rScratchTypeThreeList();
        TypeFourList = new rScratchTypeFourList();
    }
}

// 玩法一的各項UI列表
public class rScratchTypeOneList
{
    public List<UILabel> NumberList;
    public List<UILabel> MoneyList;
    public List<GameObject> RedOList;

    public rScratchTypeOneList()
    {
        NumberList = new List<UILabel>();
        MoneyList = new List<UILabel>();
        RedOList = new List<GameObject>();
    }
}

// 玩法二的各項UI列表
public class rScratchTypeTwoList
{
    /// <summary>
    /// Only the A numbers get a red-marker list; NumberBList has no matching marker list.
    /// </summary>
    public List<UILabel> NumberAList;
	public List<UILabel> NumberBList;
    public List<GameObject> NumberARedOList;
    public List<UILabel> MoneyList;

    public rScratchTypeTwoList()
    {
        NumberAList = new List<UILabel>();
        NumberBList = new List<UILabel>();
        NumberARedOList = new List<GameObject>();
        MoneyList = new List<UILabel>();
    }
}

// 玩法三的各項UI列表
public class rScratchTypeThreeList
{
    public List<UITexture> GemKind;
    public List<GameObject> Line;

    public rScratchTypeThreeList()
    {
        GemKind = new List<UITexture>();
        Line = new List<GameObject>();
    }
}

// 玩法四的各項UI列表
public class rScratchTypeFourList
{
    public List<UITexture> TexKind;
    public List<UILabel> Money;
    public List<GameObject> RedO;

    public rScratchTypeFourList()
    {
        TexKind = new List<UITexture>();
        Money = new List<UILabel>();
        RedO = new List<GameObject>();
    }
}
