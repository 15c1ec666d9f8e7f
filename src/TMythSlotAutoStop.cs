/*
 * Adds a QuickStop flag to the base slot auto-stop settings.
 */
using UnityEngine;

public class TMythSlotAutoStop : TBaseSlotAutoStop
{
    public bool QuickStop;

    public TMythSlotAutoStop()
        : base()
    {
      
    }
}
