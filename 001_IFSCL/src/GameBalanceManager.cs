/*
 * Returns the game-balance level. Story mode fixes it at 2, or 1 for the minus-one variant. Other
 * modes read the gameBalance option's current value, which Editor_SetLevel overwrites.
 */
using UnityEngine;

namespace IFSCL;

public class GameBalanceManager : MonoBehaviour
{
    public static int GetLevel()
    {
        if (VarG.gameMode == GameMode.Story) {return 2;}
        return LevelableOption.GetOp(GameOptionName.gameBalance).currentValue;
    }
    
    public static int GetLevel_Min1()
    {
        if (VarG.gameMode == GameMode.Story) {return 1;}
        return LevelableOption.GetOp(GameOptionName.gameBalance).currentValue - 1;
    }

    public static void Editor_SetLevel(int a)
    {
        LevelableOption.GetOp(GameOptionName.gameBalance).currentValue = a;
    }
}
