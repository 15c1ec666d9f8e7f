/*
 * TSkySonSlotAutoStop subclasses TBaseSlotAutoStop without adding or overriding any member.
 */
using UnityEngine;

public class TSkySonSlotAutoStop : TBaseSlotAutoStop
{
}
