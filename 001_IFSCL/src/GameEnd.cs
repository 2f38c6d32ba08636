/*
 * Holds static end-of-game state: a game-over flag, two devirtualisation counters, and the
 * callGameEnded delegate that CallGameEnded forwards its arguments to, doing nothing when no
 * delegate is assigned.
 */
using IFSCL.UI;
using IFSCL.VirtualWorld;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
namespace IFSCL
{
    public static class GameEnd
    {
        public static bool gameOverCalled = false;
        public static int totalDevirtualisationLG = 0;
        public static int totalDevirtualisationMonstres = 0;

        public static Action<string, bool, IFSCL.UI.ResultType> callGameEnded;
        public static void CallGameEnded(string untranslatedSentence, bool _withResults, ResultType _resultType)
        {
            callGameEnded?.Invoke(untranslatedSentence, _withResults, _resultType);
        }
    }
}
