/*
 * Tests check what OUINum's digit sprites show and how OUIBaseList creates and reuses list items,
 * using engine objects built in code. MakeDigits builds the digit sprites before OUINum is
 * attached, and Shown reads back the active ones. TestList sets up a three-item vertical list,
 * creates an item only when the list asks for one, and fills each item's Text from its entry.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Rules the screens rest on: the digits OUINum shows, the items OUIBaseList makes.</summary>
public class UiClassTests
{
    /// <summary>
    /// Creates child sprites named by their index, under the number object, before the caller
    /// attaches OUINum.
    /// </summary>
    private static UISprite[] MakeDigits(GameObject vNumber, int vCount)
    {
        UISprite[] vPic = new UISprite[vCount];
        for (int i = 0; i < vCount; i++)
        {
            GameObject vDigit = new GameObject(i.ToString());
            vDigit.transform.parent = vNumber.transform;
            vPic[i] = vDigit.AddComponent<UISprite>();
        }
        return vPic;
    }

    private static string Shown(UISprite[] vPic)
    {
        // Skips inactive sprites, so hidden slots drop out of the string.
        return string.Join(",", vPic.Where(p => p.gameObject.activeSelf).Select(p => p.spriteName));
    }

    [Fact]
    public void OUINum_ShowsDigitsByKind()
    {
        GameObject vNumber = new GameObject("Number");
        UISprite[] vPic = MakeDigits(vNumber, 4);
        OUINum vNum = vNumber.AddComponent<OUINum>();

        vNum.Init("N_", eNumKind.LITE, 2, 57);
        Assert.Equal("N_5,N_7", Shown(vPic));

        // ALL fills all four slots, so 57 reads as 0,0,5,7.
        vNum.Init("N_", eNumKind.ALL, 2, 57);
        Assert.Equal("N_0,N_0,N_5,N_7", Shown(vPic));

        vNum.Init("N_", eNumKind.HIDE, 2, 0);
        Assert.Equal("", Shown(vPic));

        // A number longer than the slots shows its lowest digits.
        vNum.Init("N_", eNumKind.LITE, 2, 123456);
        Assert.Equal("N_3,N_4,N_5,N_6", Shown(vPic));
        Assert.Equal(123456, vNum.Value);
    }

    private class TestInfo : OUIBaseInfo
    {
        public string Text;
    }

    private class TestList : OUIBaseList
    {
        protected override void Awake()
        {
            base.Awake();
            Direction = eDirection.Vertical;
            ItemCount = 3;
            ItemHeight = 100f;
            // Items step 100 down from FixY, giving the asserted y values 150, 50 and -50.
            FixY = 150f;
        }

        protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
        {
            base.OnUpdateItem(go, wrapIndex, realIndex);
            go.GetComponent<TestInfo>().Text = GetInfo<string>(realIndex);
        }

        public void Add(string vInfo)
        {
            mInfo.Add(vInfo);
            // With five entries and ItemCount 3, the test expects only three items to be created.
            if (!CheckNeedAddItem())
                return;
            TestInfo vItem = Instantiate(Item).AddComponent<TestInfo>();
            Add(vItem, false);
        }
    }

    [Fact]
    public void OUIBaseList_MakesItemsForVisibleEntriesAndReusesThem()
    {
        TestList vList = new GameObject("Panel_List").AddComponent<TestList>();
        vList.Item = new GameObject("Item");
        foreach (string s in new[] { "a", "b", "c", "d", "e" })
            vList.Add(s);
        // Reset binds the first entries a, b and c to the three items.
        vList.Reset();

        Assert.Equal(3, vList.Container.Count);
        Assert.Equal(new[] { "a", "b", "c" }, vList.Container.Select(i => ((TestInfo)i).Text));
        Assert.Equal(new[] { 150f, 50f, -50f }, vList.Container.Select(i => i.transform.localPosition.y));

        // Scrolling to the last entry rebinds the same items, as far as the entries reach.
        vList.MoveToItem(4, 5f, true);
        Assert.Equal(new[] { "c", "d", "e" }, vList.Container.Select(i => ((TestInfo)i).Text));

        // Clear empties both the items and the entry list.
        vList.Clear();
        Assert.Empty(vList.Container);
        Assert.Empty(vList.Info);
    }
}
