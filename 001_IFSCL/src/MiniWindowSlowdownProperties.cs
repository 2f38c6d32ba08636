/*
 * Shows or hides a mini window using the audio source of the prefab's window, then moves this
 * object to the last sibling so it draws above its UI siblings. SetupTimer binds the countdown to
 * the same window logic.
 */
using UnityEngine;
using IFSCL.Programs;

public class MiniWindowSlowdownProperties : MonoBehaviour
{
    public Countdown countdown;
    public FGMapPrefab prefab;
    public MiniWindow miniWindowHack;

    public void UpdateDisplay(bool _onOff, bool _direct)
    {
        miniWindowHack.SetAudio(prefab.logicAction.audioSourceFenetre);
        if(_onOff)
        {
            miniWindowHack.Display(_direct);
        }
        else
        {
            miniWindowHack.Hide(_direct);
        }
        gameObject.transform.SetAsLastSibling();
    }
    public void SetupTimer()
    {
        countdown.Setup(prefab.logicAction);
    }
}
