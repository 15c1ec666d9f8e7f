/*
 * Typed loader for turn-slot rows; it adds nothing to its base.
 */
using UnityEngine;

public class Data_TrunSlot : TLoader<rTrunSlot>
{
    public Data_TrunSlot()
    { }
}
