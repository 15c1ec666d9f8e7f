/*
 * Reads token-prize rows and skips any row whose ActNum activity is not running. From the active
 * rows it finds the highest kind index and a kind's stage count. It also fills a client record's
 * stage scores with rising Source values for one kind.
 */
using UnityEngine;

public class Data_ViewProductTokenPrize : TLoader<rViewProductTokenPrize>
{
    rViewProductTokenPrize vData;

	public Data_ViewProductTokenPrize()
	{}

    public byte GetTotalKind()
    {
        byte vLargestKind = 0;
        for(int i=0;i< Count;i++)
        {
            vData = GetDataByIndex(i);            
            if(!TActivityMgr.IsInActivity_ByActID(vData.ActNum))
            {
                continue;
            }
            
            // Together these checks keep a running maximum. If no row is active, the result stays
            // 0.
            if(vData.Index != vLargestKind)
            {
                if(vData.Index > vLargestKind)
                {
                    vLargestKind = vData.Index;
                }
            }
        }

        return vLargestKind;
    }

    public byte GetTotalStage(byte vKind)
    {
        byte vLargestStage = 0;
        for(int i=0;i< Count;i++)
        {
            vData = GetDataByIndex(i);            
            if(!TActivityMgr.IsInActivity_ByActID(vData.ActNum))
            {
                continue;
            }
            if(vData.Index != vKind)
            {
                continue;
            }

            // The stage count comes from the first active row of the kind, not the largest one,
            // and stays 0 if there is none.
            vLargestStage = vData.StageNum;
            break;            
        }

        return vLargestStage;
    }


    public rTokenPrizeData_Client GetPrizeData(rTokenPrizeData_Client vClientData, byte vKind)
    {
        int vSource = 0;

        // Each stage rescans from row 0 and takes the first row whose Source is above the previous
        // stage's. With Sources 100, 300 and 200, stage 0 gets 100 and stage 1 gets 300. Stage 2
        // finds nothing above 300 and keeps its old value.
        for (int l = 0; l < vClientData.StageScore.Length; l++) {
			for(int i=0;i< Count;i++)
			{
				vData = GetDataByIndex(i);            
				if(!TActivityMgr.IsInActivity_ByActID(vData.ActNum))
				{
					continue;
				}

				if(vData.Index != vKind)
				{
					continue;
				}
				if(vData.Source <= vSource)
				{
					continue;
				}
                vSource = vData.Source; 
				vClientData.StageScore[l] = vData.Source;
                // GameInfo and GameName come from the last row picked.
                vClientData.GameInfo = vData.GameInfo;
                vClientData.GameName = vData.GameName;
					break;            
			}
	    }

        return vClientData;
    }
}
