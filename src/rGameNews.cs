/*
 * Wraps a single day-of-year number, set once through the constructor.
 */
using UnityEngine;

public struct rGameNews
{
    public int DayOfYear;           // 要設定的日期
    public rGameNews(int vDayOfYear)
    {
        DayOfYear = vDayOfYear;
    }
}
