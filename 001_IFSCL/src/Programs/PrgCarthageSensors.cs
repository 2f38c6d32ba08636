/*
 * Mirrors two pieces of Lyoko state as text colours, the maze status and the reboot flag, and
 * plays an animator state plus a sound for each maze event. Initialisation binds graph, which
 * every later method reads behind a null check, and OnOpenStarted then refreshes both colours.
 * Execution opens the window only when it is closed and the shell is connected.
 */
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    /// <summary>
    /// Program window of Carthage's sensors: it follows the maze (opening, resolved by its key,
    /// closing) and Lyoko's reboot, colouring its status lines and playing its sensor sounds.
    /// </summary>
    public class PrgCarthageSensors : ProgramsF
    {
        /// <summary>
        /// Bound in Initialisation from the window's game object. If that object has no
        /// FCarthageSensorsPrefab it stays null: the colour updates then return early, and PlayAnim
        /// skips the animator but still plays the sound.
        /// </summary>
        public FCarthageSensorsPrefab graph;

        public PrgCarthageSensors(params object[] args) : base(args) { }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            // Base setup runs before graph is bound. Until this method has run, graph is null and
            // the update methods do nothing.
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FCarthageSensorsPrefab>();
        }

        public override void OnOpenStarted()
        {
            base.OnOpenStarted();
            // Both lines are recoloured as the window opens, so it shows the current maze and
            // reboot state rather than the colour last set.
            UpdateTextColor_FromMaze();
            UpdateRebootStatus();
        }

        public override void Execution(bool _withErrorMessage = true, bool _direct = false)
        {
            // Opening needs both a closed window and a connected shell. Each failure shows its
            // notice only when _withErrorMessage is true, so a call with false that cannot open
            // does nothing.
            if (etat == OpenCloseStatus.Closed)
            {
                if (VarG.scLyoko.IsShellConnected())
                {
                    OpenWin(_withErrorMessage, _direct);
                }
                else if (_withErrorMessage)
                {
                    CompositeDetailled(MSG.GetAnomaly("shellNotConnected"), this, true);
                }
            }
            else if (_withErrorMessage)
            {
                AffDejaOuvert(MSGcolor.blue);
            }
        }

        /// <summary>
        /// Colours the maze line after the maze's state: resolved, opened, moving or closed.
        /// </summary>
        public void UpdateTextColor_FromMaze()
        {
            if (graph == null || graph.mazeStatusText == null || VarG.scLyoko == null || VarG.scLyoko.mazeManager == null) return;
            // opening_Unresolved and closing_Unresolved share colorMoving, and any status not
            // listed here falls to colorClosed.
            switch (VarG.scLyoko.mazeManager.statusM)
            {
                case MazeStatus.resolved_OR_Disabled:
                    graph.mazeStatusText.color = graph.colorResolved;
                    break;
                case MazeStatus.opened_Unresolved:
                    graph.mazeStatusText.color = graph.colorOpened;
                    break;
                case MazeStatus.opening_Unresolved:
                case MazeStatus.closing_Unresolved:
                    graph.mazeStatusText.color = graph.colorMoving;
                    break;
                default:
                    graph.mazeStatusText.color = graph.colorClosed;
                    break;
            }
        }

        /// <summary>
        /// Shows whether Lyoko is rebooting.
        /// </summary>
        public void UpdateRebootStatus()
        {
            if (graph == null || graph.rebootStatusText == null || VarG.scLyoko == null) return;
            // Reuses the maze palette, so a reboot in progress shows the same colour as a moving
            // maze.
            graph.rebootStatusText.color = VarG.scLyoko.isRebooting ? graph.colorMoving : graph.colorClosed;
        }

        public void OnMazeOpenEvent()
        {
            PlayAnim("carthageSensors_MazeOpen", BanqueSonore.instance.data.carthageSensors_ToBigger);
        }

        public void KeyActivated_CallAnim()
        {
            PlayAnim("carthageSensors_KeyActivated", BanqueSonore.instance.data.carthageSensors_Win);
        }

        public void MazeClosing_CallAnim()
        {
            PlayAnim("carthageSensors_MazeClosing", BanqueSonore.instance.data.carthageSensors_Fail);
        }

        /// <summary>
        /// Carthage is being destroyed: the sensors go dark and the window closes.
        /// </summary>
        public void OnCarthageStartDestruction()
        {
            if (IsOpen()) CloseWin(false);
        }

        void PlayAnim(string stateName, AudioClip clip)
        {
            // Returns before both the animation and the sound, so maze events that arrive while
            // the window is closed are dropped, not queued.
            if (!IsOpen()) return;
            if (graph != null && graph.animator != null) graph.animator.Play(stateName);
            PlayOneShot(clip);
        }
    }
}
