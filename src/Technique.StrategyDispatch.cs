/*
 * Maps a strategy number to its Strategy_N method, passing the step number and the play-back flag,
 * and resets the colour table every cube cell reads from. ExecuteTechnique runs a strategy only
 * when intRoteteDirection is 0, so no step starts while a layer turn is under way.
 * SetCubeFaceColorGray writes 4 into each of the three colour slots of every cell of SetCubeColor.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Technique : MonoBehaviour
{
	//執行指定策略的方法
	private void ExecuteTechnique (int intStrategy, int intStepNo, bool isPlayB)
	{
		// Update already calls this only when intRoteteDirection is 0, so this check matters only
		// for other callers; with any other value the call does nothing.
		if(intRoteteDirection==0) //0-時計方向
		{
			// Case numbers 1 to 32 match the 32 entries of StrategyArr, where StrategyNo n is
			// label StrategyArr[n-1]; any other number matches no case and nothing runs.
			switch (intStrategy)
			{
			case 1:
				Strategy_1 (intStepNo, isPlayB);
				break;
			case 2:
				Strategy_2 (intStepNo, isPlayB);
				break;
			case 3:
				Strategy_3 (intStepNo, isPlayB);
				break;
			case 4:
				Strategy_4 (intStepNo, isPlayB);
				break;
			case 5:
				Strategy_5 (intStepNo, isPlayB);
				break;
			case 6:
				Strategy_6 (intStepNo, isPlayB);
				break;
			case 7:
				Strategy_7 (intStepNo, isPlayB);
				break;
			case 8:
				Strategy_8 (intStepNo, isPlayB);
				break;
			case 9:
				Strategy_9 (intStepNo, isPlayB);
				break;
			case 10:
				Strategy_10 (intStepNo, isPlayB);
				break;
			case 11:
				Strategy_11 (intStepNo, isPlayB);
				break;
			case 12:
				Strategy_12 (intStepNo, isPlayB);
				break;	
			case 13:
				Strategy_13 (intStepNo, isPlayB);
				break;
			case 14:
				Strategy_14 (intStepNo, isPlayB);
				break;
			case 15:
				Strategy_15 (intStepNo, isPlayB);
				break;
			case 16:
				Strategy_16 (intStepNo, isPlayB);
				break;
			case 17:
				Strategy_17 (intStepNo, isPlayB);
				break;
			case 18:
				Strategy_18 (intStepNo, isPlayB);
				break;
			case 19:
				Strategy_19 (intStepNo, isPlayB);
				break;
			case 20:
				Strategy_20 (intStepNo, isPlayB);
				break;
			case 21:
				Strategy_21 (intStepNo, isPlayB);
				break;
			case 22:
				Strategy_22 (intStepNo, isPlayB);
				break;
			case 23:
				Strategy_23 (intStepNo, isPlayB);
				break;
			case 24:
				Strategy_24 (intStepNo, isPlayB);
				break;
			case 25:
				Strategy_25 (intStepNo, isPlayB);
				break;
			case 26:
				Strategy_26 (intStepNo, isPlayB);
				break;
			case 27:
				Strategy_27 (intStepNo, isPlayB);
				break;
			case 28:
				Strategy_28 (intStepNo, isPlayB);
				break;	
			case 29:
				Strategy_29 (intStepNo, isPlayB);
				break;
			case 30:
				Strategy_30 (intStepNo, isPlayB);
				break;
			case 31:
				Strategy_31 (intStepNo, isPlayB);
				break;
			case 32:
				Strategy_32 (intStepNo, isPlayB);
				break;	
			}
		}
					
	}
		
	//設定每個面為灰色底方塊
	void SetCubeFaceColorGray()
	{
		// Indices run 0 to MaxArr-1 on each axis and are stored in [k,j,i] order, so all MaxArr³
		// cells are covered whatever the order.
		for(int i=0; i < MaxArr; i++)
		{
			for(int j=0; j < MaxArr; j++)
			{
				for(int k=0; k < MaxArr; k++)
				{
					// Each cell has three colour slots, and all three are set, so no old colour is
					// left in any slot.
					for(int x=0; x<3;x++)
						SetCubeColor [k,j,i,x]=4; //gray
				}
			}
		}
	}
		
}
