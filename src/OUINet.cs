using UnityEngine;

/// <summary>
/// The network box's message (TUIMgr.ShowNet): Content is the text its Label shows.
/// </summary>
public class OUINet : MonoBehaviour
{
    private UILabel mLabel;

    public string Content
    {
        get { return mLabel.text; }
        set { mLabel.text = value; }
    }

    void Awake()
    {
        mLabel = transform.Find("Label").GetComponent<UILabel>();
    }
}
