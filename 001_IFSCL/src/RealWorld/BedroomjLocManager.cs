/*
 * Sets the bedroom's light colours for each sky type and keeps the PC desk's night light and
 * material in step with the PC's boot state. SetAmbiance runs the base ambiance, recolours
 * colorableLights by sky, then calls UpdateTriggerableLights, which reads the sky from
 * AmbianceManager.instance rather than from the skyType argument. Awake publishes the static
 * instance, and Start notifies the PC that the bedroom is loaded.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace IFSCL.RealWorld
{
	public class BedroomjLocManager : LocManager
	{
		/// <summary>
		/// Hides the base instance so callers get the bedroom subtype; assigned in Awake.
		/// </summary>
		public new static BedroomjLocManager instance;

		/// <summary>
		/// Keeps inspector values saved under the previous field name.
		/// </summary>
		[FormerlySerializedAs("sunsetLightColor")]
		public Color duskLightColor;

		public Color dayRainLightColor;

		public Color nightLightColor;

		public Chair pcChair;
		public Light lightPcNight;
		public GameObject[] camStandard;
		public GameObject sleepBedPos;

		public GameObject camNoPC;

		public Material pupitrePC_matNight;
		public Material pupitrePC_matDay;

		[FormerlySerializedAs("pupitrePC_matSunset")]
		public Material pupitrePC_matDusk;

		public MeshRenderer pupitrePCrenderer;

		public override void SetAmbiance(SkyType skyType, WeatherType weatherType = WeatherType.Clear, bool doLerp = false)
		{
			base.SetAmbiance(skyType, weatherType, doLerp);

			// Dawn and Dusk share duskLightColor, and Night and MoonLight share nightLightColor;
			// any other sky leaves the lights unchanged.
			switch (skyType)
			{
				case SkyType.Day:
					#region Lights coloring

					foreach (Light light in colorableLights)
					{
						switch (weatherType)
						{
							case WeatherType.Rain:
							case WeatherType.StormNoLightning:
							case WeatherType.StormLightning:
								light.color = new Color(0.737254918f, 0.737254918f, 0.737254918f);
								break;

							default:
								light.color = Color.white;
								break;
						}

						light.color = Color.white;
					}

					#endregion Lights coloring

					break;

				case SkyType.Dawn:
				case SkyType.Dusk:
					#region Lights coloring

					foreach (Light light in colorableLights)
					{
						light.color = duskLightColor;
					}

					#endregion Lights coloring

					break;

				case SkyType.Night:
				case SkyType.MoonLight:
					#region Lights coloring

					foreach (Light light in colorableLights)
					{
						light.color = nightLightColor;
					}

					#endregion Lights coloring

					break;
			}

			UpdateTriggerableLights();
		}

		/// <summary>
		/// True activates camNoPC and deactivates every camStandard object; false does the reverse.
		/// </summary>
		public void EnableCamNoPC(bool _onOff)
		{
			foreach (GameObject cam in camStandard)
			{
				cam.SetActive(!_onOff);
			}

			camNoPC.SetActive(_onOff);
		}

		public void UpdateTriggerableLights()
		{
			// Outside play mode no PupitrePc has registered itself, so it is found by the scene
			// object name to preview the lighting.
			if (!Application.isPlaying && PupitrePc.instance == null)
			{
				GameObject obj;

				if ((obj = GameObject.Find("PupitrePC")) != null)
				{
					PupitrePc.instance = obj.GetComponent<PupitrePc>();
				}
			}

			if (PupitrePc.instance != null)
			{
				// While booted or booting, the light is on for every sky except Day, and the
				// material follows the sky; for example, Dusk gives light on with
				// pupitrePC_matDusk.
				if (PupitrePc.instance.GetStatus() == BootStatus.booted || PupitrePc.instance.GetStatus() == BootStatus.booting)
				{
					lightPcNight.gameObject.SetActive(AmbianceManager.instance.GetCurrentSky() != SkyType.Day);

					if (AmbianceManager.instance.GetCurrentSky() == SkyType.Night || AmbianceManager.instance.GetCurrentSky() == SkyType.MoonLight)
					{
						pupitrePCrenderer.material = pupitrePC_matNight;
					}

					if (AmbianceManager.instance.GetCurrentSky() == SkyType.Day)
					{
						pupitrePCrenderer.material = pupitrePC_matDay;
					}

					if (AmbianceManager.instance.GetCurrentSky() == SkyType.Dawn || AmbianceManager.instance.GetCurrentSky() == SkyType.Dusk)
					{
						pupitrePCrenderer.material = pupitrePC_matDusk;
					}
				}
				else
				{
					// PC is not running: light off and night material, whatever the sky.
					lightPcNight.gameObject.SetActive(false);
					pupitrePCrenderer.material = pupitrePC_matNight;
				}
			}
			else
			{
				// No PC found: only the light is turned off, and the material is left as is.
				lightPcNight.gameObject.SetActive(false);
			}

			AmbianceManager.instance.GetCurrentSky();
		}

		/// <summary>True while the bedroom's surveillance is switched on (set by the chapter steps, Ch01_Steps).</summary>
		public bool surveillanceAllumee;

		public void AllumerSurveillance(bool allumer)
		{
			surveillanceAllumee = allumer;
		}

		public override void Awake()
		{
			instance = this;
			base.Awake();
		}

		public override void Start()
		{
			// Unity's bool conversion is false for a missing or destroyed object.
			if (PupitrePc.instance)
			{
				PupitrePc.instance.OnBedroomLoaded();
			}

			base.Start();
		}
	}
}
