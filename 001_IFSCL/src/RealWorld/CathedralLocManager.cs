/*
 * Registers itself as the static Instance on Awake and starts with the crisis lock object hidden.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class CathedralLocManager : LocManager
    {
        public static CathedralLocManager Instance;

        public GameObject crisisLock;

		public override void Awake()
		{
            Instance = this;
            crisisLock.gameObject.SetActive(false);
            base.Awake();
        }
    }
}
