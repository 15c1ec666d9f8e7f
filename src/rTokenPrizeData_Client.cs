/*
 * Token prize data: index, stage count, source score, per-stage score array, game info and name
 * IDs.
 */
using System;

public struct rTokenPrizeData_Client
{
    public byte Index;
    public byte StageNum;
    public Int32 Source;
    public Int32[] StageScore;
    public ushort GameInfo;
    public ushort GameName;
}
