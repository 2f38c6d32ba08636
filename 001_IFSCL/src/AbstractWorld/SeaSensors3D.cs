/*
 * Drives a 3D sensor display whose world and hub child objects are toggled active opposite each
 * other, with the Animator's "isHub" and "cryptoStarted" flags kept in step. Awake stores the
 * static Instance and hides the object, so nothing shows until Show is called.
 */
using Beebyte.Obfuscator;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
	[Skip]
	public class SeaSensors3D : Camera3D_Manager
	{
		public Animator animator;

		public static new SeaSensors3D Instance;

		public GameObject world;
		public GameObject hub;

		public void OnCryptoStarted()
		{
			animator.SetBool("cryptoStarted", true);
		}

		public void SetWorldMode()
		{
			animator.SetBool("isHub", value: false);
			world.SetActive(true);
			hub.SetActive(false);
		}

		public override void Show(bool direct = false)
		{
			base.gameObject.SetActive(value: true);
			world.SetActive(true);
			hub.SetActive(false);
			// The layer index is looked up through the static Instance, which Awake sets, so this
			// needs Awake to have run first; normalizedTime 0 replays the appear animation from
			// its start.
			animator.Play(stateName: "skidSensorsAppear", layer: SeaSensors3D.Instance.animator.GetLayerIndex("Base Layer"), normalizedTime: 0f);
		}

		public void SetHubMode()
		{
			animator.SetBool("isHub", value: true);
			world.SetActive(false);
			hub.SetActive(true);
		}

		public SeaSensors3D()
		{
		}

		public void OnCryptoCompleted()
		{
		}

		public override void Awake()
		{
			Instance = this;
			Hide(direct: false);
		}

		[Skip]
		public override void Hide(bool direct = false)
		{
			// Clearing the flag here means a later Show starts without the crypto state.
			animator.SetBool("cryptoStarted", value: false);
			base.gameObject.SetActive(value: false);
		}
	}
}
