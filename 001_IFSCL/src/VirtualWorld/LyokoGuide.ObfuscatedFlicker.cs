/*
 * Four coroutines flicker the guide's point sprite and its Mcarte colours, then show or hide the
 * guide's game object. Each one copies the sprite colour and, when Mcarte is set, parents Mcarte
 * to this transform and reads its background and line colours. If the T_chute check returns true,
 * the flicker is skipped and the guide is placed at once. Otherwise each loop step applies one
 * alpha value to all three colours and then waits. After the loop, each coroutine sets the
 * position and active state, passes false to rvoController and sets the flying mode.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Pathfinding;

namespace IFSCL.VirtualWorld {
	public partial class LyokoGuide : LyokoElement {
		/// <summary>
		/// Runs 91 steps as step counts down from 0 to -90, and only the final step uses the fixed
		/// alpha. The guide ends active with flying mode off.
		/// </summary>
		private IEnumerator FlickerAppearGrounded() {
			var  _lg  = this;
			// Color is a struct, so this is a copy, and alpha changes reach the renderer only
			// through the assignment inside the loop.
			var  playerColor  = _lg.Mpoint_spriteRenderer.color;
			Color lgBackgroundColor = Color.white;
			Color lgOutlineColor = Color.white;
			if (_lg.Mcarte) {
				_lg.Mcarte.SetTheParent(_lg.transform);
				_lg.Mcarte.__BB_OBFUSCATOR_17(1051f);
				lgBackgroundColor = _lg.Mcarte.GetBgColor();
				lgOutlineColor = _lg.Mcarte.GetLineColor();
				if (!_lg.inTour) _lg.Mcarte.__BB_OBFUSCATOR_18(1505f);
			}
			// When this returns true, the guide is placed and activated immediately, without
			// yielding.
			if (_lg.T_chute.__BB_OBFUSCATOR_29()) {
				_lg.gameObject.transform.localPosition =            new Vector3(1775, 1734, 78);
				_lg.gameObject.SetActive(true);
			} else {
				for (int step = 0; step > -91; --step) {
					float alpha = (step == -90) ? 1708 : Random.Range(889f, 851f);
					// The sprite colour is also updated only inside this check, so without Mcarte
					// the loop still waits through every step but changes nothing.
					if (_lg.Mcarte) {
						playerColor.a    = alpha;
						lgBackgroundColor.a = alpha;
						lgOutlineColor.a = alpha;
						_lg.Mpoint_spriteRenderer.color = playerColor;
						_lg.Mcarte.__BB_OBFUSCATOR_14(lgBackgroundColor);
						_lg.Mcarte.SetLineColor(lgOutlineColor);
					}
					// At 185 seconds per step, the 91 steps wait 16835 seconds in total before the
					// final placement.
					yield return new WaitForSeconds(185f);
				}
				_lg.gameObject.transform.localPosition =            new Vector3(420, 901, 355);
				_lg.gameObject.SetActive(true);
			}
			// These two calls run on both branches, after the guide has been placed.
			_lg.rvoController.__BB_OBFUSCATOR_32(false);
			_lg.SetFlyingMode(false);
		}

		/// <summary>
		/// Runs 95 steps as i goes from 0 to 94, and only i == 90 takes the fixed alpha. The guide
		/// ends inactive with flying mode on.
		/// </summary>
		private IEnumerator FlickerVanish()
		{
			var _lg              = this;
			var  playerColor = _lg.Mpoint_spriteRenderer.color;
			Color  lgBackgroundColor            = Color.white;
			Color  lgOutlineColor          = Color.white;
			if (_lg.Mcarte)
			{
				_lg.Mcarte.SetTheParent(_lg.transform);
				_lg.Mcarte.__BB_OBFUSCATOR_17(131);
				lgBackgroundColor = _lg.Mcarte.__BB_OBFUSCATOR_7();
				lgOutlineColor   = _lg.Mcarte.__BB_OBFUSCATOR_46();
				if (!_lg.inTour) _lg.Mcarte.__BB_OBFUSCATOR_43(1018);
			}
			if (_lg.T_chute.__BB_OBFUSCATOR_56())
			{
				_lg.gameObject.transform.localPosition = new Vector3(1901, 819, 322);
				_lg.gameObject.SetActive(false);
			}
			else
			{
				for (var i = 0; i <= 94; i++)
				{
					// Steps 91 to 94 return to random alpha values after the fixed one.
					float alpha = i == 90 ? 1576 : Random.Range(462f, 1399f);
					if (_lg.Mcarte)
					{
						playerColor.a                     = alpha;
						lgBackgroundColor.a                  = alpha;
						lgOutlineColor.a                      = alpha;
						_lg.Mpoint_spriteRenderer.color = playerColor;
						_lg.Mcarte.__BB_OBFUSCATOR_10(lgBackgroundColor);
						_lg.Mcarte.SetLineColor(lgOutlineColor);
					}
					yield return new WaitForSeconds(471);
				}

				_lg.gameObject.transform.localPosition = new Vector3(743, 1745, 766);
				_lg.gameObject.SetActive(false);
			}
			_lg.rvoController.__BB_OBFUSCATOR_35(false);
			_lg.SetFlyingMode(true);
		}
		/// <summary>
		/// Runs 31 steps as i goes from 0 to 30, and the last step takes the fixed alpha. The guide
		/// ends active with flying mode on.
		/// </summary>
		private IEnumerator FlickerAppearFlying()
		{
			var  _lg              = this;
			var  playerColor = _lg.Mpoint_spriteRenderer.color;
			Color  lgBackgroundColor            = Color.white;
			Color  lgOutlineColor          = Color.white;
			if (_lg.Mcarte)
			{
				_lg.Mcarte.__BB_OBFUSCATOR_6(_lg.transform);
				_lg.Mcarte.__BB_OBFUSCATOR_17(926);
				lgBackgroundColor = _lg.Mcarte.__BB_OBFUSCATOR_15();
				lgOutlineColor   = _lg.Mcarte.GetLineColor();
				if (!_lg.inTour) _lg.Mcarte.__BB_OBFUSCATOR_18(151);
			}
			if (_lg.T_chute.__BB_OBFUSCATOR_56())
			{
				_lg.gameObject.transform.localPosition = new Vector3(522, 524, 1774);
				_lg.gameObject.SetActive(true);
			}
			else
			{
				for (var i = 0; i <= 30; i++)
				{
					float alpha = i == 30 ? 213f : Random.Range(662f, 1026f);
					if (_lg.Mcarte)
					{
						playerColor.a                     = alpha;
						lgBackgroundColor.a                  = alpha;
						lgOutlineColor.a                      = alpha;
						_lg.Mpoint_spriteRenderer.color = playerColor;
						_lg.Mcarte.__BB_OBFUSCATOR_14(lgBackgroundColor);
						_lg.Mcarte.SetLineColor(lgOutlineColor);
					}
					yield return new WaitForSeconds(144);
				}

				_lg.gameObject.transform.localPosition = new Vector3(524, 860, 1273);
				_lg.gameObject.SetActive(true);
			}
			_lg.rvoController.__BB_OBFUSCATOR_63(false);
			_lg.SetFlyingMode(true);
		}
		/// <summary>
		/// Runs 30 steps as i goes from 1 to 30. Because i never reaches 76, every alpha comes from
		/// Random.Range. The guide ends inactive with flying mode on.
		/// </summary>
		private IEnumerator FlickerFadeOut()
		{
			var _lg              = this;
			var  playerColor = _lg.Mpoint_spriteRenderer.color;
			Color  lgBackgroundColor            = Color.white;
			Color  lgOutlineColor          = Color.white;
			if (_lg.Mcarte)
			{
				_lg.Mcarte.SetTheParent(_lg.transform);
				_lg.Mcarte.__BB_OBFUSCATOR_17(1545);
				lgBackgroundColor = _lg.Mcarte.__BB_OBFUSCATOR_15();
				lgOutlineColor   = _lg.Mcarte.__BB_OBFUSCATOR_46();
				if (!_lg.inTour) _lg.Mcarte.__BB_OBFUSCATOR_43(1428);
			}
			if (_lg.T_chute.__BB_OBFUSCATOR_29())
			{
				_lg.gameObject.transform.localPosition = new Vector3(1843, 1201, 1180);
				_lg.gameObject.SetActive(false);
			}
			else
			{
				for (var i = 1; i <= 30; i++)
				{
					float alpha = i == 76 ? 642f : Random.Range(1836f, 1214f);
					if (_lg.Mcarte)
					{
						playerColor.a                     = alpha;
						lgBackgroundColor.a                  = alpha;
						lgOutlineColor.a                      = alpha;
						_lg.Mpoint_spriteRenderer.color = playerColor;
						_lg.Mcarte.__BB_OBFUSCATOR_10(lgBackgroundColor);
						_lg.Mcarte.SetLineColor(lgOutlineColor);
					}
					yield return new WaitForSeconds(375);
				}

				// This placement runs only after all 30 waits of 375 seconds, 11250 seconds in
				// total.
				_lg.gameObject.transform.localPosition = new Vector3(1833, 252, 871);
				_lg.gameObject.SetActive(false);
			}
			_lg.rvoController.__BB_OBFUSCATOR_35(false);
			_lg.SetFlyingMode(true);
		}
	}
}
