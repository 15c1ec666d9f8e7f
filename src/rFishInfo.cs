using UnityEngine;

/// <summary>
/// A fish cell of the ocean board: its kind, its action and where it stands.
/// </summary>
public struct rFishInfo
{
    public int FishKind;
    public int Action;
    public Vector3 LocPosition;
}
