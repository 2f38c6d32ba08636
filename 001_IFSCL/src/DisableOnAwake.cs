/*
 * Keeps this object active only when keepActiveIfCustomGame is set and the game mode is Custom,
 * otherwise deactivates it. LateUpdate runs the same check each frame while the object is active,
 * so the object deactivates itself once the condition stops holding.
 */
using UnityEngine;
namespace IFSCL
{
    public class DisableOnAwake : MonoBehaviour
    {
        public bool keepActiveIfCustomGame = false;
        void Awake()
        {
            if (keepActiveIfCustomGame && VarG.gameMode == GameMode.Custom)
            {
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
        void LateUpdate()
        {
            if (keepActiveIfCustomGame && VarG.gameMode == GameMode.Custom)
            {
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }
}
