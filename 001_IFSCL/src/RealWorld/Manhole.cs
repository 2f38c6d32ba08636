/*
 * Switches a manhole's Animator between open and closed poses, keeping the open flag in a static
 * field that outlives the instance. Awake registers the instance, Start snaps to the stored flag,
 * and save loading applies a changed state to the live instance or just stores it for Start.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class Manhole : MonoBehaviour
    {
        public static Manhole Instance;
        public static bool opened;

            public void Start() {
              if (opened) {
                            SetOpen(true);
                            return;
                        }
                        SetClose(true);
            }

            public static void LoadFromSaveGame(bool isOpen) {
              if (Instance != null) {
                            // Only a change of state is applied, so loading the current state
                            // replays no animation.
                            if (opened != isOpen) {
                                if (isOpen) {
                                    Instance.SetOpen(true);
                                }
                                else {
                                    Instance.SetClose(true);
                                }
                            }
                        }
                        else {
                            opened = isOpen;
                        }
            }

            public Manhole() {
                  }

            public static Manhole GetParkManhole() {
              return Instance;
            }

            public void Awake() {
                        Instance = this;
                  }

            public void SetOpen(bool _direct) {
                if (_direct)
                {
                    // Normalized time 1 jumps straight to the end of the open clip, while 0 below
                    // plays it from the start.
                    GetComponent<Animator>().Play("open", -1, 1f);
                }
                else
                {
                    GetComponent<Animator>().Play("open", -1, 0f);
                }
                opened = true;
            }

            public void SetClose(bool _direct) {
                if (_direct)
                {
                    // An instant close shows the closed idle state instead of running the close
                    // clip.
                    GetComponent<Animator>().Play("closeIdle");
                }
                else
                {
                    GetComponent<Animator>().Play("close", -1, 0f);
                }
                opened = false;
            }
    }
}
