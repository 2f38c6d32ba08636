/*
 * Handles the transfer command on the SC operating system and returns true when it has consumed
 * the input, choosing between moving the transfer bar and preparing a named warrior's transfer by
 * how many words were typed.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL
{
    public class TransferBarCMD : MonoBehaviour
    {
		public static bool CheckCMD(string[] cmdValues, string cutDebut, string cutValeur0)
		{
			// Returning false lets other handlers try the input, while any of the three command
			// spellings below is always consumed.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC)
			{
				return false;
			}
			if (cutDebut == "transf" || cutDebut == "transfert" || cutDebut == "transfer")
			{
				// While story mode has transfers locked, the command only shows a thought bubble,
				// and which one depends on whether that objective is in the current game.
				if (VarG.gameMode == GameMode.Story && StoryConstantList.GetREF(StoryConstantType.transfLocked).IsOn())
				{
					if (GameObjectiveInstance.IsAddedToCurrentGame(GameObjective.transfUlrichAndYumi, -1, false))
					{
						BubbleThoughtManager.Call(BubbleT.iCannotUseThatNow, "", "");
					}
					else
					{
						BubbleThoughtManager.Call(BubbleT.noNeedToUse, "", "");
					}
					return true;
				}
				if (cmdValues.Length == 1)
				{
					BarreTransfert.TryMoveBar();
					return true;
				}
				if (cmdValues.Length == 2)
				{
					// A named transfer is refused while the transfer setting is in its virtual
					// mode.
					if (VarG.otherData.transferPtcModeVirtual)
					{
						PrgAnomaly.ExecuteComposite(AnomalyString.transferPtcMustBeTerrestrial, OSTarget.SC);
						return true;
					}
				    if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
					{
						BarreTransfert.PreparerTransfert(cutValeur0);
					}
					else
					{
						if (!LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
						{
							UnityEngine.Debug.Log(cutValeur0 + " is not a LW");
						}
						else if (!LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
						{
							UnityEngine.Debug.Log(cutValeur0 + " isKnownFromSC = false");
						}
						MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
					}
					return true;
				}
				// Three or more words are consumed with no action or message.
				return true;
			}
			return false;
		}
    }
}
