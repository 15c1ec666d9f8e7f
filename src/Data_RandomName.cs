/*
 * Sorts loaded name rows by Kind into a last-name pool and a first-name pool, then builds a random
 * name from one entry of each. Analyze must run after the table is loaded and before
 * GetRandomName. Free clears both lists and sets them to null, and Analyze recreates any list that
 * is null.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class Data_RandomName : TLoader<rRandomName>
{
    List<rRandomName> mList_LastName = new List<rRandomName>(); //姓
    List<rRandomName> mList_FirstName = new List<rRandomName>(); //名

    public Data_RandomName()
    { }

    public override void Free()
    {
        mList_LastName.Clear();
        mList_LastName = null;

        mList_FirstName.Clear();
        mList_FirstName = null;

        base.Free();
    }

    /* 解析 */
    public void Analyze()
    {
        if (mList_LastName == null)
        {
            mList_LastName = new List<rRandomName>();
        }
        if (mList_FirstName == null)
        {
            mList_FirstName = new List<rRandomName>();
        }

        foreach (var rRow in DataList)
        {
            // Rows whose Kind matches neither value are left out of both pools.
            switch(rRow.Value.Kind)
            {
                case (int)eRandomNameKind.LastName:
                    mList_LastName.Add(rRow.Value);
                    break;
                case (int)eRandomNameKind.FirstName:
                    mList_FirstName.Add(rRow.Value);
                    break;
            }
        }
    }

    public string GetRandomName()
    {
        // The upper bound of Random.Range is exclusive, so the index runs from 0 to Count-1. An
        // empty pool gives index 0, and the indexing below throws.
        int vIndex_LastName = UnityEngine.Random.Range(0, mList_LastName.Count);
        int vIndex_FirstName = UnityEngine.Random.Range(0, mList_FirstName.Count);
        string vName = string.Empty;
        string vLastName = string.Empty;
        string vFirstName = string.Empty;

        vLastName = mList_LastName[vIndex_LastName].Name;
        vFirstName = mList_FirstName[vIndex_FirstName].Name;
        // The last name comes first, with no separator between the two parts.
        vName = vLastName + vFirstName;
        return vName;
    }


}
