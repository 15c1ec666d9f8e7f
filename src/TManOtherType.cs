/*
 * Holds the rest of a player's record, including the TEffortProperty1 counters and a set of
 * DateTime fields. In a default struct each DateTime is DateTime.MinValue and each array is null.
 */
using UnityEngine;
using System;

public struct TManOtherType {

	public rProperty PlayerProperty;
	public rEffort Effort;
	public TEffortProperty1 EffortProperty1;
	public byte[] TodayMark;
	public rStoredValue VIPStoredValue;
	public DateTime Createtime;
	public uint OnLineTime;
	public DateTime MuteTime;

	public DateTime BigStoredTime;
	public byte FlowerSlotMark;

	public DateTime TIBigTime;

	public DateTime BingoJPTime;

	public DateTime TransferLimitTime;

	public byte ChatCount;

	public DateTime FlowerBigTime;

	public DateTime BlackJackMarkTime;

	public DateTime SieGeBigTime;

	public int[] SlaveData;

	public int MasterID;

	public DateTime LoginTrunSlotTime;
}
