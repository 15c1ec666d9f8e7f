/*
 * Carries one display row: a colour code, a title and text, a long value, an icon name and its
 * ePerson kind, all set by the constructor.
 */
using UnityEngine;

public struct rPerson
{
    public string ColorCode;
    public string Title;
    public string Text;
    public long Value;
    public string IconName;
    public ePerson Kind;

    public rPerson(string vColorCode, string vTitle, string vText, long vValue, string vIconName, ePerson vKind)
    {
        ColorCode = vColorCode;
        Title = vTitle;
        Text = vText;
        Value = vValue;
        IconName = vIconName;
        Kind = vKind;
    }
}
