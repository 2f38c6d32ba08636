/*
 * Publishes the instance in Awake, notifies PupitreCa (when one exists) in Start, and serves the
 * computer chair statically.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
	public class DamLabLocManager : LocManager
	{
		public static DamLabLocManager instance;

		public Chair computerChair;

		public RefLyokoLife scriptableObjectTest;

		public FactoryDoorController portes;

		public AudioSource doorAudioSource;

		public override void Awake()
		{
			instance = this;
			base.Awake();
		}

		public override void Start()
		{
			if ((bool)PupitreCa.instance)
			{
				PupitreCa.instance.OnLabDamLoaded();
			}
			base.Start();
		}

		public static Chair GetComputerChair()
		{
			// Unity's bool conversion is false for destroyed objects as well as null, so callers
			// get null without a live instance.
			if ((bool)instance)
			{
				return instance.computerChair;
			}
			return null;
		}
	}
}
