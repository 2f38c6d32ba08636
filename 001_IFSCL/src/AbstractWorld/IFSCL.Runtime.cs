/*
 * Drives the 3D television's news screen: switching between a classic and a future look, filling
 * the trivia key list, toggling the big or small thumbnail layout, choosing the presenter's
 * sprites and picking the background. The variationFutureEnabled flag set by
 * SetFutureVariationMode is read again by UpdateTriviaContent and SetBG. Awake and Show reset the
 * news and trivia state before the screen loops its presentation.
 */
namespace IFSCL.AbstractWorld {
	using System.Runtime.CompilerServices;
	using Beebyte.Obfuscator;
	using CodeStage.AntiCheat.ObscuredTypes;
	using DG.Tweening;
	using DG.Tweening.Plugins;
	using DG.Tweening.Plugins.Options;
	using FullSerializer;
	using IFSCL.RealWorld;
	using LyokoAPI;
	using LyokoPluginLoader;
	using Sirenix.OdinInspector;
	using TMPro;
	using UnityEngine;
	using UnityEngine.AI;
	using UnityEngine.Audio;
	using UnityEngine.Playables;
	using UnityEngine.SceneManagement;
	using UnityEngine.UI;
	using Debug = UnityEngine.Debug;
	using Vector3 = UnityEngine.Vector3;
	using Vector2 = UnityEngine.Vector2;
	using Quaternion = UnityEngine.Quaternion;
	using Color = UnityEngine.Color;
	using easeType_float = DG.Tweening.Plugins.Options.FloatOptions;

	public partial class Television3D : Camera3D_Manager {

		/// <summary>
		/// Only the x scale is changed and y and z are kept. In future mode the thumbnails and
		/// banner shrink to 0.7 and the presenter to 0.75, the banner moves to y -206 and the
		/// special-edition banner to 212 (400 - 188). Off mode restores 1.0, -182 and -153.4.
		/// </summary>
		public void SetFutureVariationMode(bool onOff) {
			variationFutureEnabled = onOff;
			//vignettes
			//bandeaux
			//présentateur
			if (onOff) {
				miniatureContainer.transform.localScale = new Vector3(700f / 1000, miniatureContainer.transform.localScale.y, miniatureContainer.transform.localScale.z);
				bandeauInfo.transform.localScale = new Vector3(700f / 1000, bandeauInfo.transform.localScale.y, bandeauInfo.transform.localScale.z);
				bandeauInfo.GetComponent<RectTransform>().anchoredPosition = new Vector2(bandeauInfo.GetComponent<RectTransform>().anchoredPosition.x, -206);
				BandeauEditionSpeciale.GetComponent<RectTransform>().anchoredPosition = new Vector2(BandeauEditionSpeciale.GetComponent<RectTransform>().anchoredPosition.x, 400 - 188f);
				presentateurContainer.transform.localScale = new Vector3(750f / 1000, presentateurContainer.transform.localScale.y, presentateurContainer.transform.localScale.z);
			} else {
				miniatureContainer.transform.localScale = new Vector3(1000f / 1000, miniatureContainer.transform.localScale.y, miniatureContainer.transform.localScale.z);
				bandeauInfo.transform.localScale = new Vector3(1000f / 1000, bandeauInfo.transform.localScale.y, bandeauInfo.transform.localScale.z);
				bandeauInfo.GetComponent<RectTransform>().anchoredPosition = new Vector2(bandeauInfo.GetComponent<RectTransform>().anchoredPosition.x, -182);
				BandeauEditionSpeciale.GetComponent<RectTransform>().anchoredPosition = new Vector2(BandeauEditionSpeciale.GetComponent<RectTransform>().anchoredPosition.x, -153.4f);
				presentateurContainer.transform.localScale = new Vector3(1000f / 1000, presentateurContainer.transform.localScale.y, presentateurContainer.transform.localScale.z);
			}
			// Refreshed after the flag changes so the presenter and trivia match the new mode.
			UpdatePresentateur();
			UpdateTriviaContent();
		}

		public void UpdateTriviaContent() {
			// The index restarts at 0 because the list is rebuilt and its old positions no longer
			// apply.
			triviaID = 0;
			triviaList.Clear();
			if (variationFutureEnabled) {
				// Future mode uses only its own seven keys and returns, so the classic keys are
				// never mixed in.
				triviaList.AddMany("FutureAstronaut", "FutureBase", "FutureBuilding", "FutureBus", "FutureCity", "FutureSport", "FutureTree");
				return;
			}

			triviaList.AddMany(
				"Classic",
				"ArtCenter",
				"Canteen",
				"CastleRenovation",
				"Concert",
				"Firemen",
				"FloodingRisk",
				"Food",
				"Foot",
				"Hospital",
				"Journal",
				"LyceeOpening",
				"Money",
				"MuseumRenovation",
				"NewOffice",
				"Paco",
				"Phones",
				"Pills",
				"Police",
				"RadioStation",
				"RetirementHome",
				"Space",
				"Streets",
				"StrikeBus",
				"SwimmingPool",
				"TechnoInstitute",
				"TrainStation",
				"Weather",
				"Forest"
			);
		}

		#region BigMode
		public void SetMiniatureBig(bool direct) {
			if (direct) {
				// A normalized time of 1 starts layer 0 at the end of the clip, which jumps
				// straight to the big layout; 0 below plays the transition from the start.
				mainAnimator.Play("tvPresentationBigSubject", 0, 1);
			} else {
				mainAnimator.Play("tvPresentationBigSubject", 0, 0);
			}

			// Show reads this flag to restore the big layout.
			isBigMode = true;
		}

		public void SetMiniatureSmall(bool direct) {
			if (direct) {
				mainAnimator.Play("tvPresentationIdle", 0, 1);
			} else {
				mainAnimator.Play("tvPresentationIdle", 0, 0);
			}

			isBigMode = false;
		}
		#endregion

		#region Presentateur
		public void SetPresentateur(PresentateurTvType _pres) {
			
			presentateurTV = PresentateurTV.Get(_pres);
			if (head == null) MSG.AffCriticalInfo("head is null");
			if (presentateurTV == null) MSG.AffCriticalInfo("tv presenter is null");
			// The eye sprite is replaced with the closed-eyes sprite only while the eyes renderer
			// is enabled.
			head.sprite = presentateurTV.GetHead();
			if (eyes.enabled) {
				eyes.sprite = presentateurTV.GetEyesClosedSprite();
			}
		}
		#endregion

		public override void Awake() {
			// Sets the shared instance, then starts hidden with empty info lists and blank
			// banners.
			Instance = this;

			Hide(false);
			listeNewInfos.Clear();
			listeInfos.Clear();
			currentInfo = 0;
			// Fills the trivia from the flag's current value.
			UpdateTriviaContent();
			bandeauTXT.text = "";
			bandeau2TXT.text = "";
		}

		#region Infos
		public override void Show(bool _direct) {
			base.Show(_direct);
			waitForNextTrivia = 0;
			// The localized text is set while the banner is active, then the banner is hidden
			// again so it starts out of view.
			BandeauEditionSpeciale.SetActive(true);
			editionSpecialeTXT.text = MSG.GetWord("editionSpeciale");
			BandeauEditionSpeciale.SetActive(false);
			UpdateChannel(false);
			StartLoopingPres();
			// The big layout is applied at its final frame, without the transition.
			if (isBigMode) SetMiniatureBig(true);
		}
		#endregion

		public void OnClockTimeSkipEnd() {
			UpdatePresentateur();
		}

		public void SetBG(bool withWeather) {
			// The future background overrides both the weather and day/night choices.
			if (variationFutureEnabled) {
				mainBG.sprite = bgFuture;
				return;
			}
			if (withWeather) {
				// Weather selects the cold variants, and IsNightTv chooses night or day.
				mainBG.sprite = IsNightTv() ? bgNightCold : bgDayCold;
			} else {
				mainBG.sprite = IsNightTv() ? bgNight : bgDay;
			}
		}
	}
}
