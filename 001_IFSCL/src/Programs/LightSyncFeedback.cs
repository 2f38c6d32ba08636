/*
 * Shows a sync-feedback effect on a program's graph, using a static list of every instance as a
 * reuse pool. SpawnAt skips a program that already has an effect, reuses the first recyclable
 * instance, and otherwise instantiates the prefab. OnAnimComplete returns an instance to the pool.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using UnityEngine;

namespace IFSCL.Programs
{
    public class LightSyncFeedback : MonoBehaviour
    {
        private bool recyclable;
        public static List<LightSyncFeedback> liste = new List<LightSyncFeedback>();

        private ProgramsF prgLink;

        public static void SpawnAt(ProgramsF program)
        {
            if (liste.Any(obj => obj != null && obj.prgLink == program))
            {
                return;
            }

            foreach (LightSyncFeedback obj in liste.Where(obj => obj != null && obj.recyclable))
            {
                obj.SpawnFor(program);
                return;
            }
            Instantiate(GameSceneData.instance.lightSyncFeedbackPrefab).GetComponent<LightSyncFeedback>().SpawnFor(program);
        }

        /// <summary>
        /// Each constructed instance registers itself in the static list, which is how prefab
        /// copies join the pool.
        /// </summary>
        public LightSyncFeedback()
        {
            liste.Add(this);
        }

        /// <summary>
        /// Clearing recyclable here keeps this instance from being handed out again until
        /// OnAnimComplete marks it reusable.
        /// </summary>
        private void SpawnFor(ProgramsF program)
        {
            recyclable = false;
            transform.SetParent(program.GetGraph().transform);
            transform.localPosition = Vector3.zero;
            transform.localScale = Vector3.one;
            gameObject.SetActive(true);
            prgLink = program;
        }

        [UsedImplicitly]
        public void OnAnimComplete()
        {
            gameObject.SetActive(false);
            transform.SetParent(GameScene.Instance.transform);
            recyclable = true;
            prgLink = null;
        }

        /// <summary>
        /// Only forgets the listed instances; it does not destroy them.
        /// </summary>
        public static void RAZ_FromRestart()
        {
            liste.Clear();
        }
    }
}
