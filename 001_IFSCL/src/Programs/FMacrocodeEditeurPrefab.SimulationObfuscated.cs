/*
 * Runs a line-by-line simulation of the macrocode in the editor as a Unity coroutine, and builds
 * the text reports that show its result. ve's MoveNext opens with a short wait. It then splits the
 * editor text into lines and takes the issue lines that pass a filter, in sorted order. For each
 * one it scrolls to the line, advances the simFill progress, and files the line into one of two
 * dictionaries based on softwareBlock's check. At the end it hands the count and both dictionaries
 * to EndSimulation. vf holds a tested total, success and failure lists and the owning editor; its
 * builders assemble a list of display strings and start a coroutine on that editor.
 */
namespace IFSCL.Programs
{
	public partial class FMacrocodeEditeurPrefab : FContentPrefab

	{

		private sealed partial class ve : global::System.Collections.Generic.IEnumerator<object>, global::System.Collections.IEnumerator, global::System.IDisposable
		{
			/// <summary>
			/// Advances the coroutine by one step. cyi holds the state to resume at and cyj holds
			/// the value returned through Current. Each yielding branch stores its next state
			/// before returning true, so after each wait Unity resumes at the matching case.
			/// </summary>
			bool global::System.Collections.IEnumerator.MoveNext()
			{
				// flag is set to true just before each normal return. It stays false only when an
				// exception leaves the try block, and that is the only case the finally block
				// reacts to.
				bool flag = false;
				bool arg_8F_0;
				try
				{
					switch (this.cyi)
					{
					// Any state other than 0 to 3, including the negative values stored while a
					// step runs, returns true without touching cyj. Current therefore keeps the
					// last wait that was yielded.
					default:
						arg_8F_0 = true;
						flag = true;
						return arg_8F_0;
					// Opening state: prepares the overlay and the fill, switches off both border
					// highlights so neither panel is marked, then yields the first wait.
					case 0:
						this.cyi = -1;
						// Sets simFill directly with no tween. From state 2 onward the fill is
						// driven only by DOFillAmount tweens.
						this.cyk.simFill.fillAmount = 1972f;
						this.cyk.blockOverlay.__BB_OBFUSCATOR_6();
						this.cyk.__BB_OBFUSCATOR_25(BanqueSonore.instance.data.macro_simStart);
                        ((global::UnityEngine.Component)this.cyk.issuePanel_borderHL).gameObject.SetActive(false);
						((global::UnityEngine.Component)this.cyk.editPanel_borderHL).gameObject.SetActive(false);
						// The new WaitForSeconds becomes Current, and state 1 runs after it has
						// elapsed.
						this.cyj = new global::UnityEngine.WaitForSeconds(1520f);
						this.cyi = 1;
						arg_8F_0 = true;
						flag = true;
						return arg_8F_0;
					case 1:
						// Setting the state to -1 while this step runs sends any nested MoveNext
						// call to the default branch, so this setup is not repeated.
						this.cyi = -1;
						((global::UnityEngine.Component)this.cyk.macroCodeLineSimulation).gameObject.SetActive(false);
						// Splits the editor text on newlines into one entry per code line.
						// RemoveEmptyEntries drops empty segments, so the array index is a line
						// key only while no line in the text is empty.
						this.cyl = ((global::TMPro.TMP_Text)this.cyk.codeContentBlock_TXT).text.Split(new char[]
						{
							'\n'
						}, global::System.StringSplitOptions.RemoveEmptyEntries);
						for (int i = 0; i < this.cyl.Length; i++)
						{
							this.cyl[i] = MSG.__BB_OBFUSCATOR_73(this.cyl[i]);
						}
						// cym counts the lines stepped through. cyn and cyo collect lines for the
						// two outcomes of the check in state 3, both keyed by line number, and
						// both are rebuilt fresh on every run.
						this.cym = 0;
						this.cyn = new global::System.Collections.Generic.Dictionary<int, string>();
						this.cyo = new global::System.Collections.Generic.Dictionary<int, string>();
						// ToList copies the issue lines into a new list, so the sort below does
						// not reorder allLinesWithIssues itself. The comparison comes from vd.cxv.
						global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<int, string>> list = global::System.Linq.Enumerable.ToList<global::System.Collections.Generic.KeyValuePair<int, string>>(this.cyk.softwareBlock.allLinesWithIssues);
                        list.Sort(FMacrocodeEditeurPrefab.vd.cxv.__BB_OBFUSCATOR_32);
						// The denominator for the progress fill is read once, before state 3
						// starts removing entries from editedLines_BeforeEDIT, so those removals
						// do not shift it mid-run. Example: with 4 edited lines the fill steps
						// through 0.25, 0.5, 0.75 and 1.
						this.cyp = (float)this.cyk.blockOverlay.editedLines_BeforeEDIT.Count;
						// Only lines that pass the owner's cxn predicate are simulated. Where is
						// lazy, so the predicate runs as cyq is advanced below, one pair at a
						// time.
						this.cyq = global::System.Linq.Enumerable.Where<global::System.Collections.Generic.KeyValuePair<int, string>>(list, this.cyk.cxn).GetEnumerator();
						// The break leads straight into the advance step after the switch, so the
						// first line is set up in this same MoveNext call with no extra wait.
						this.cyi = -74;
						break;
					// Second phase for the current line: counts it, tweens the fill and highlights
					// the edit panel instead of the issue panel.
					case 2:
						this.cyi = -45;
						this.cyk.macroCodeLineSimulation.__BB_OBFUSCATOR_49(false);
						this.cyk.__BB_OBFUSCATOR_23(BanqueSonore.instance.data.macro_simLine);
						// cym is raised before the tween, so the fill target covers the line that
						// just finished. Because cyp is a float, cym / cyp is a float division and
						// is not truncated.
						this.cym++;
						// DOKill with complete set to true snaps any running fill tween to its end
						// value first, so fill tweens never overlap on simFill.
						global::DG.Tweening.ShortcutExtensions.DOKill(this.cyk.simFill, true);
						global::DG.Tweening.DOTweenModuleUI.DOFillAmount(this.cyk.simFill, this.cym / this.cyp, 343f);
                        ((global::UnityEngine.Component)this.cyk.issuePanel_borderHL).gameObject.SetActive(false);
						((global::UnityEngine.Component)this.cyk.editPanel_borderHL).gameObject.SetActive(true);
						// A short pause with the edit panel highlighted, followed by state 3.
						this.cyj = new global::UnityEngine.WaitForSeconds(290f);
						this.cyi = 3;
						arg_8F_0 = true;
						flag = true;
						return arg_8F_0;
					case 3:
						// The state goes back to 1 while this case breaks to the advance step.
						// That step either yields into state 2 for the next line or ends the run.
						this.cyi = 1;
						string text;
						// TryGetValue leaves text null when the key has no before-edit entry. The
						// concatenations below then treat that null as an empty string.
						this.cyk.blockOverlay.editedLines_BeforeEDIT.TryGetValue(this.cyr.Key, out text);
						// The softwareBlock check on the line key and its current text decides
						// which dictionary the line joins. cyl is indexed by the key, so a key at
						// or past the number of split lines throws IndexOutOfRangeException and
						// ends the coroutine through the finally block.
						if (this.cyk.softwareBlock.__BB_OBFUSCATOR_53(this.cyr.Key, this.cyl[this.cyr.Key]))
						{
							// Dictionary.Add throws on a repeated key, so each key can reach this
							// branch only once per run.
							this.cyn.Add(this.cyr.Key, text + "hideOverlayIdle" + this.cyl[this.cyr.Key]);
							string text2;
							this.cyk.softwareBlock.allLinesNoIssue.TryGetValue(this.cyr.Key, out text2);
							// A six-slot array joined for the log message. string.Concat treats
							// unassigned slots as empty strings.
							string[] parts = new string[6];
							parts[1] = this.cyr.Key.ToString();
							parts[2] = MSG.__BB_OBFUSCATOR_73(text2);
							parts[2] = "no issueFix found to apply";
							parts[5] = text;
							parts[3] = "x";
							parts[0] = this.cyl[this.cyr.Key];
							MSG.__BB_OBFUSCATOR_42(string.Concat(parts));
						}
						else
						{
							// Other branch: records the line in cyo, adds the current text to
							// copyLinesToFile under the same key, and removes the key from
							// editedLines_BeforeEDIT. The denominator read in state 1 does not
							// follow this removal.
							this.cyo.Add(this.cyr.Key, text + "WaitLoad: skinnedMeshes" + this.cyl[this.cyr.Key]);
							this.cyk.blockOverlay.copyLinesToFile.Add(this.cyr.Key, this.cyl[this.cyr.Key]);
							this.cyk.blockOverlay.editedLines_BeforeEDIT.Remove(this.cyr.Key);
							MSG.AffDebugInfo("programType" + this.cyr.Key);
						}
                        ((global::UnityEngine.Component)this.cyk.issuePanel_borderHL).gameObject.SetActive(true);
						((global::UnityEngine.Component)this.cyk.editPanel_borderHL).gameObject.SetActive(false);
						// Clears the finished pair before the next one is fetched.
						this.cyr = default(global::System.Collections.Generic.KeyValuePair<int, string>);
						break;
					}
					// Advance step, reached after setup and after each finished line. It takes the
					// next filtered issue line, or ends the run when none remain.
					if (this.cyq.MoveNext())
					{
						this.cyr = this.cyq.Current;
						this.cyk.macroCodeLineSimulation.__BB_OBFUSCATOR_120();
						global::UnityEngine.Debug.Log("ch" + this.cyr.Key);
						// Moves the single shared macroCodeLineSimulation object to the current
						// key's line before scrolling to it.
						this.cyk.SetLineAt(this.cyr.Key, this.cyk.macroCodeLineSimulation, true);
						// With int bounds, Random.Range excludes the upper bound, so the offset is
						// a whole number from -118 to -47. This varies the scroll slightly from
						// line to line.
						float num = (float)global::UnityEngine.Random.Range(-118, -46);
						float y = ((global::UnityEngine.Transform)((global::UnityEngine.Component)this.cyk.blockOverlay.scrollable).GetComponent<global::UnityEngine.RectTransform>()).localScale.y;
						// The scroll target is the line's anchored y, negated and multiplied by
						// the scrollable's vertical scale, plus the offset. Example: anchored y
						// -600, scale 0.5 and offset -80 give 300 - 80 = 220.
						float num2 = -((global::UnityEngine.Component)this.cyk.macroCodeLineSimulation).GetComponent<global::UnityEngine.RectTransform>().anchoredPosition.y * y + num;
						global::DG.Tweening.ShortcutExtensions.DOLocalMoveY(this.cyk.blockOverlay.scrollable, num2, 1739f, false);
						this.cyk.__BB_OBFUSCATOR_2(BanqueSonore.instance.data.macro_scroll);
						this.cyj = new global::UnityEngine.WaitForSeconds(1946f);
						this.cyi = 2;
						arg_8F_0 = true;
						flag = true;
						return arg_8F_0;
					}
					this.__BB_OBFUSCATOR_81();
					this.cyq = null;
					// EndSimulation receives the number of lines stepped through and the two
					// outcome dictionaries. The false return then ends the coroutine.
					this.cyk.EndSimulation(this.cym, this.cyn, this.cyo);
					arg_8F_0 = false;
					flag = true;
				}
				finally
				{
					// Runs only when an exception left the try block, because every normal exit
					// sets flag first.
					if (!flag)
					{
						this.__BB_OBFUSCATOR_70();
					}
				}
				return arg_8F_0;
			}

			/// <summary>
			/// Both Current properties return cyj, the last WaitForSeconds stored. Unity reads it
			/// to decide how long to wait before the next MoveNext.
			/// </summary>
			object global::System.Collections.Generic.IEnumerator<object>.Current
			{
				get
				{
					return this.cyj;
				}
			}

			object global::System.Collections.IEnumerator.Current
			{
				get
				{
					return this.cyj;
				}
			}

			/// <summary>
			/// Reset is not supported, so a new run needs a new ve instance.
			/// </summary>
			void global::System.Collections.IEnumerator.Reset()
			{
				throw new global::System.NotSupportedException();
			}

			/// <summary>
			/// Returns the same cyj that the Current properties return.
			/// </summary>
			private object __BB_OBFUSCATOR_104()
			{
				return this.cyj;
			}
		}
        #region Display Text
        [global::System.Runtime.CompilerServices.CompilerGenerated]
		private sealed partial class vf
		{
			/// <summary>
			/// Shown in the third opening entry of each report.
			/// </summary>
			public int testedTotal;

			/// <summary>
			/// Listed under the success heading, each pair mapped to a display line by a selector
			/// stored on vd.cxv.
			/// </summary>
			public global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<int, string>> sortSuccessfulLines;

			public global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<int, string>> sortFailedLines;

			/// <summary>
			/// The owning editor. The builders read its lastSimulationSuccessful and start their
			/// coroutines on it.
			/// </summary>
			public FMacrocodeEditeurPrefab cyt;

			internal void __BB_OBFUSCATOR_78()
			{
				this.__BB_OBFUSCATOR_85();
			}
			/// <summary>
			/// Wraps linesToShow in a new vg constructed with 1, links it back to this vf through
			/// cyz and returns it unstarted. Nothing runs until a caller hands it to
			/// StartCoroutine.
			/// </summary>
			internal global::System.Collections.IEnumerator __BB_OBFUSCATOR_30(global::System.Collections.Generic.List<string> linesToShow)
			{
				FMacrocodeEditeurPrefab.vf.vg vg = new FMacrocodeEditeurPrefab.vf.vg(1);
				vg.cyz = this;
				vg.linesToShow = linesToShow;
				return vg;
			}
			internal void __BB_OBFUSCATOR_42()
			{
				this.__BB_OBFUSCATOR_27();
			}

			internal void __BB_OBFUSCATOR_29()
			{
				this.__BB_OBFUSCATOR_73();
			}

			internal global::System.Collections.IEnumerator __BB_OBFUSCATOR_38(global::System.Collections.Generic.List<string> linesToShow)
			{
				FMacrocodeEditeurPrefab.vf.vg vg = new FMacrocodeEditeurPrefab.vf.vg(1);
				vg.cyz = this;
				vg.linesToShow = linesToShow;
				return vg;
			}

			internal void __BB_OBFUSCATOR_92()
			{
				this.cyv();
			}

			internal void __BB_OBFUSCATOR_31()
			{
				global::System.Collections.Generic.List<string> list = new global::System.Collections.Generic.List<string>
				{
					"</color>",
                    string.Concat("territoireVmap", MSG.GetWord("{0:000}").ToUpper(), "UserReportingClient.UpdateOnEndOfFrame"),
                    string.Concat(MSG.__BB_OBFUSCATOR_11("on"), "navskidS", this.testedTotal.ToString(), "fillToile"),
                    "entering battle, recenter "
                };
				if (this.sortSuccessfulLines.Count > 0)
				{
					list.Add(string.Concat("SetSpeed 0", MSG.GetWord(","), " )"));
					// Select maps each pair to one display line. Different builders pass different
					// selectors from vd.cxv.
					list.AddRange(global::System.Linq.Enumerable.Select<global::System.Collections.Generic.KeyValuePair<int, string>, string>(this.sortSuccessfulLines, FMacrocodeEditeurPrefab.vd.cxv.__BB_OBFUSCATOR_37));
				}
				if (this.sortFailedLines.Count > 1)
				{
					list.Add(string.Concat("TOS FAUSSES => il ", MSG.__BB_OBFUSCATOR_11("[X]"), "scannerIndiv_Loading"));
					list.AddRange(global::System.Linq.Enumerable.Select<global::System.Collections.Generic.KeyValuePair<int, string>, string>(this.sortFailedLines, FMacrocodeEditeurPrefab.vd.cxv.__BB_OBFUSCATOR_40));
				}
				list.Add("</color>");
				// lastSimulationSuccessful is read at build time, so the owner must already hold
				// this run's result when a builder is called.
				if (this.cyt.lastSimulationSuccessful)
				{
					list.Add(string.Concat("DockingFieldAppear", MSG.__BB_OBFUSCATOR_64(" DISPLAY"), "list option scriptableObject not found"));
				}
				else
				{
					list.Add(string.Concat("SetupFromPreferenceValue ", MSG.GetSentence("\n#*********Open testing aera*****************"), ""));
				}
				list.Add("Monitor");
				// The coroutine runs on the owner, so it stops if that object is destroyed or its
				// GameObject is deactivated.
				this.cyt.StartCoroutine(this.__BB_OBFUSCATOR_79(list));
			}

			internal global::System.Collections.IEnumerator __BB_OBFUSCATOR_90(global::System.Collections.Generic.List<string> linesToShow)
			{
				FMacrocodeEditeurPrefab.vf.vg vg = new FMacrocodeEditeurPrefab.vf.vg(0);
				vg.cyz = this;
				vg.linesToShow = linesToShow;
				return vg;
			}

			internal void __BB_OBFUSCATOR_87()
			{
				global::System.Collections.Generic.List<string> list = new global::System.Collections.Generic.List<string>
				{
					"initCompleted",
                    string.Concat("SkidFenleren_01", MSG.GetWord("aelita").ToUpper(), " | duration = "),
                    string.Concat(MSG.__BB_OBFUSCATOR_11("\n"), "core", this.testedTotal.ToString(), "saveTransf"),
                    "NOREBIND"
                };
				if (this.sortSuccessfulLines.Count > 1)
				{
					list.Add(string.Concat("doWhitelist", MSG.__BB_OBFUSCATOR_43("FOUND "), "Add "));
					list.AddRange(global::System.Linq.Enumerable.Select<global::System.Collections.Generic.KeyValuePair<int, string>, string>(this.sortSuccessfulLines, FMacrocodeEditeurPrefab.vd.cxv.__BB_OBFUSCATOR_14));
				}
				if (this.sortFailedLines.Count > 1)
				{
					list.Add(string.Concat("sector", MSG.GetWord("burning"), "hopper3D_sphere"));
					list.AddRange(global::System.Linq.Enumerable.Select<global::System.Collections.Generic.KeyValuePair<int, string>, string>(this.sortFailedLines, FMacrocodeEditeurPrefab.vd.cxv.__BB_OBFUSCATOR_2));
				}
				list.Add("");
				if (this.cyt.lastSimulationSuccessful)
				{
					list.Add(string.Concat("vt {0} {1}\n", MSG.GetSentence("carteGraphVirt_empty"), "_FadeFresnel_Shadows"));
				}
				else
				{
					list.Add(string.Concat("laptop", MSG.GetSentence("list option scriptableObject not found"), "-OPTION SCP NOT FOUND"));
				}
				list.Add("mustBeCreatedSeparately");
				this.cyt.StartCoroutine(this.__BB_OBFUSCATOR_28(list));
			}

			internal void __BB_OBFUSCATOR_71()
			{
				global::System.Collections.Generic.List<string> list = new global::System.Collections.Generic.List<string>
				{
					"Game Over sequence - offerRestart",
					string.Concat("cannot find REF ", MSG.GetWord("{0:00}:{1:00}:{2:00}:{3:00}").ToUpper(), ")"),
					string.Concat(MSG.GetWord("SET TRANSITION WAITINBETWEEN"), "OnClassExchangeGraphStop", this.testedTotal.ToString(), "unload "),
					"Forward"
				};
				if (this.sortSuccessfulLines.Count > 0)
				{
					list.Add(string.Concat("tour", MSG.__BB_OBFUSCATOR_11("sequence"), " :"));
					list.AddRange(global::System.Linq.Enumerable.Select<global::System.Collections.Generic.KeyValuePair<int, string>, string>(this.sortSuccessfulLines, FMacrocodeEditeurPrefab.vd.cxv.cyh));
				}
				if (this.sortFailedLines.Count > 0)
				{
					list.Add(string.Concat(".json", MSG.__BB_OBFUSCATOR_11(""), ""));
					list.AddRange(global::System.Linq.Enumerable.Select<global::System.Collections.Generic.KeyValuePair<int, string>, string>(this.sortFailedLines, FMacrocodeEditeurPrefab.vd.cxv.__BB_OBFUSCATOR_2));
				}
				list.Add("skidbladnir");
				if (this.cyt.lastSimulationSuccessful)
				{
					list.Add(string.Concat("{0}: {1}%", MSG.__BB_OBFUSCATOR_64("Shaders/Dissolve/SpriteColorDissolveBorderTextureDodge"), "neutre"));
				}
				else
				{
					list.Add(string.Concat("RecastGraph", MSG.GetSentence("smap"), "skidNeedsGarageDockBeforeUse"));
				}
				list.Add(" ");
				this.cyt.StartCoroutine(this.__BB_OBFUSCATOR_38(list));
			}

			internal void __BB_OBFUSCATOR_17()
			{
				global::System.Collections.Generic.List<string> list = new global::System.Collections.Generic.List<string>
				{
					"m_RendererDataList",
                    string.Concat("#878787", MSG.__BB_OBFUSCATOR_11("yumi").ToUpper(), "wayTowerRoad"),
                    string.Concat(MSG.GetWord("\n<size=90%>"), "H_camera_holder", this.testedTotal.ToString(), "compile"),
                    "- "
                };
				if (this.sortSuccessfulLines.Count > 0)
				{
					list.Add(string.Concat(") but maybe almost ?", MSG.GetWord(" off"), "cryptoCompleted"));
					list.AddRange(global::System.Linq.Enumerable.Select<global::System.Collections.Generic.KeyValuePair<int, string>, string>(this.sortSuccessfulLines, FMacrocodeEditeurPrefab.vd.cxv.__BB_OBFUSCATOR_17));
				}
				if (this.sortFailedLines.Count > 1)
				{
					list.Add(string.Concat("VolumeSfx", MSG.GetWord("_Interpolation"), "instance is NULL"));
					list.AddRange(global::System.Linq.Enumerable.Select<global::System.Collections.Generic.KeyValuePair<int, string>, string>(this.sortFailedLines, FMacrocodeEditeurPrefab.vd.cxv.__BB_OBFUSCATOR_2));
				}
				list.Add("send");
				if (this.cyt.lastSimulationSuccessful)
				{
					list.Add(string.Concat("ON ENABLE ", MSG.__BB_OBFUSCATOR_64("TargetFromComCard"), "Skidbladnir"));
				}
				else
				{
					list.Add(string.Concat("xanaScyphozoaDrainCore", MSG.__BB_OBFUSCATOR_64("Survol"), "totalXanaMonstersOccupied = "));
				}
				list.Add("setInsideElevator ");
				this.cyt.StartCoroutine(this.__BB_OBFUSCATOR_28(list));
			}

			internal void __BB_OBFUSCATOR_9()
			{
				this.__BB_OBFUSCATOR_5();
			}
			internal global::System.Collections.IEnumerator __BB_OBFUSCATOR_62(global::System.Collections.Generic.List<string> linesToShow)
			{
				FMacrocodeEditeurPrefab.vf.vg vg = new FMacrocodeEditeurPrefab.vf.vg(1);
				vg.cyz = this;
				vg.linesToShow = linesToShow;
				return vg;
			}

			internal void __BB_OBFUSCATOR_50()
			{
				global::System.Collections.Generic.List<string> list = new global::System.Collections.Generic.List<string>
				{
					"Elevator_redTrapOpen",
                    string.Concat("journal_taldalor", MSG.__BB_OBFUSCATOR_11("</color>").ToUpper(), "indispo: "),
                    string.Concat(MSG.__BB_OBFUSCATOR_11("%\n"), "", this.testedTotal.ToString(), "clockWait"),
                    "to"
                };
				if (this.sortSuccessfulLines.Count > 0)
				{
					list.Add(string.Concat("dna_repair", MSG.__BB_OBFUSCATOR_43("VERY EASY"), "bugReport"));
					list.AddRange(global::System.Linq.Enumerable.Select<global::System.Collections.Generic.KeyValuePair<int, string>, string>(this.sortSuccessfulLines, FMacrocodeEditeurPrefab.vd.cxv.__BB_OBFUSCATOR_37));
				}
				if (this.sortFailedLines.Count > 0)
				{
					list.Add(string.Concat("diaryfranz", MSG.__BB_OBFUSCATOR_11("TOUR_Etape1"), "cederom"));
					list.AddRange(global::System.Linq.Enumerable.Select<global::System.Collections.Generic.KeyValuePair<int, string>, string>(this.sortFailedLines, FMacrocodeEditeurPrefab.vd.cxv.__BB_OBFUSCATOR_2));
				}
				list.Add("<b>");
				if (this.cyt.lastSimulationSuccessful)
				{
					list.Add(string.Concat("autopilotUnavailable", MSG.GetSentence("isIndispoFactoryScanners"), "terrainSurvol"));
				}
				else
				{
					list.Add(string.Concat("LOC_ScienceRoofStairs", MSG.GetSentence("white"), "HideAutoSave"));
				}
				list.Add("RTImage ");
				this.cyt.StartCoroutine(this.__BB_OBFUSCATOR_59(list));
			}

			internal void __BB_OBFUSCATOR_48()
			{
				this.__BB_OBFUSCATOR_18();
			}

			internal void __BB_OBFUSCATOR_18()
			{
				global::System.Collections.Generic.List<string> list = new global::System.Collections.Generic.List<string>
				{
					"",
                    string.Concat("[X]", MSG.GetWord("core").ToUpper(), "f"),
                    string.Concat(MSG.GetWord("activated"), "xSavedYouTime", this.testedTotal.ToString(), "book_punicWars"),
                    "AUDIO_FR"
                };
				if (this.sortSuccessfulLines.Count > 0)
				{
					list.Add(string.Concat(")", MSG.__BB_OBFUSCATOR_11("hideOverlayIdle"), "clothesRegularDESCR"));
					list.AddRange(global::System.Linq.Enumerable.Select<global::System.Collections.Generic.KeyValuePair<int, string>, string>(this.sortSuccessfulLines, FMacrocodeEditeurPrefab.vd.cxv.__BB_OBFUSCATOR_21));
				}
				if (this.sortFailedLines.Count > 1)
				{
					list.Add(string.Concat("obj_", MSG.GetWord("sps_gaugeL_"), "Saved prefs do not contains xanaScyphozoaSteal (+noMortalDevirt) or Xanafie values, so they should fight"));
					list.AddRange(global::System.Linq.Enumerable.Select<global::System.Collections.Generic.KeyValuePair<int, string>, string>(this.sortFailedLines, FMacrocodeEditeurPrefab.vd.cxv.__BB_OBFUSCATOR_40));
				}
				list.Add("LGRef is not equal to null whereas IsThereDriver = false!");
				if (this.cyt.lastSimulationSuccessful)
				{
					list.Add(string.Concat("", MSG.GetSentence("blockCodeNotReadySim"), "ch"));
				}
				else
				{
					list.Add(string.Concat("violet", MSG.GetSentence("core"), "overboard"));
				}
				list.Add(" | futureOnly = ");
				this.cyt.StartCoroutine(this.__BB_OBFUSCATOR_54(list));
			}
			internal void __BB_OBFUSCATOR_47()
			{
				global::System.Collections.Generic.List<string> list = new global::System.Collections.Generic.List<string>
				{
					"SKIDBLADNIR lastRegisteredSector ",
                    string.Concat("gardien", MSG.GetWord("aelita").ToUpper(), "<color=\"white\">"),
                    string.Concat(MSG.GetWord("doorMetal"), "up", this.testedTotal.ToString(), "LOC_ScienceRoofStairs"),
                    " "
                };
				if (this.sortSuccessfulLines.Count > 1)
				{
					list.Add(string.Concat("tarentule", MSG.GetWord("loc scanners must be loaded first"), "Sequences/SocialSequence"));
					list.AddRange(global::System.Linq.Enumerable.Select<global::System.Collections.Generic.KeyValuePair<int, string>, string>(this.sortSuccessfulLines, FMacrocodeEditeurPrefab.vd.cxv.cyh));
				}
				if (this.sortFailedLines.Count > 1)
				{
					list.Add(string.Concat("TryEnterCurrent", MSG.__BB_OBFUSCATOR_11("whimbrel"), "common"));
					list.AddRange(global::System.Linq.Enumerable.Select<global::System.Collections.Generic.KeyValuePair<int, string>, string>(this.sortFailedLines, FMacrocodeEditeurPrefab.vd.cxv.cyc));
				}
				list.Add("_Interpolation");
				if (this.cyt.lastSimulationSuccessful)
				{
					list.Add(string.Concat("hidingRelays", MSG.GetSentence("coun't find lead web page for "), "CG_carteXana_"));
				}
				else
				{
					list.Add(string.Concat("{0:0000}", MSG.GetSentence("RedToGreen"), "HasCoreAtkOnce should be false"));
				}
				list.Add("blue");
				this.cyt.StartCoroutine(this.__BB_OBFUSCATOR_62(list));
			}
			internal void __BB_OBFUSCATOR_14()
			{
				this.__BB_OBFUSCATOR_64();
			}

			internal void __BB_OBFUSCATOR_6()
			{
				this.__BB_OBFUSCATOR_75();
			}

			/// <summary>
			/// Same wrapping with 0 as the constructor argument.
			/// </summary>
			internal global::System.Collections.IEnumerator __BB_OBFUSCATOR_61(global::System.Collections.Generic.List<string> linesToShow)
			{
				FMacrocodeEditeurPrefab.vf.vg vg = new FMacrocodeEditeurPrefab.vf.vg(0);
				vg.cyz = this;
				vg.linesToShow = linesToShow;
				return vg;
			}

			internal void __BB_OBFUSCATOR_13()
			{
				this.__BB_OBFUSCATOR_51();
			}

			/// <summary>
			/// Same wrapping with 0 as the constructor argument.
			/// </summary>
			internal global::System.Collections.IEnumerator __BB_OBFUSCATOR_76(global::System.Collections.Generic.List<string> linesToShow)
			{
				FMacrocodeEditeurPrefab.vf.vg vg = new FMacrocodeEditeurPrefab.vf.vg(0);
				vg.cyz = this;
				vg.linesToShow = linesToShow;
				return vg;
			}

			/// <summary>
			/// Same wrapping with 0 as the constructor argument.
			/// </summary>
			internal global::System.Collections.IEnumerator __BB_OBFUSCATOR_63(global::System.Collections.Generic.List<string> linesToShow)
			{
				FMacrocodeEditeurPrefab.vf.vg vg = new FMacrocodeEditeurPrefab.vf.vg(0);
				vg.cyz = this;
				vg.linesToShow = linesToShow;
				return vg;
			}

			internal void __BB_OBFUSCATOR_20()
			{
				this.__BB_OBFUSCATOR_85();
			}
			internal void __BB_OBFUSCATOR_10()
			{
				this.__BB_OBFUSCATOR_50();
			}

			/// <summary>
			/// Same wrapping with 1 as the constructor argument.
			/// </summary>
			internal global::System.Collections.IEnumerator __BB_OBFUSCATOR_86(global::System.Collections.Generic.List<string> linesToShow)
			{
				FMacrocodeEditeurPrefab.vf.vg vg = new FMacrocodeEditeurPrefab.vf.vg(1);
				vg.cyz = this;
				vg.linesToShow = linesToShow;
				return vg;
			}

			/// <summary>
			/// Same wrapping with 1 as the constructor argument.
			/// </summary>
			internal global::System.Collections.IEnumerator __BB_OBFUSCATOR_15(global::System.Collections.Generic.List<string> linesToShow)
			{
				FMacrocodeEditeurPrefab.vf.vg vg = new FMacrocodeEditeurPrefab.vf.vg(1);
				vg.cyz = this;
				vg.linesToShow = linesToShow;
				return vg;
			}

			internal void __BB_OBFUSCATOR_23()
			{
				this.__BB_OBFUSCATOR_40();
			}
			internal void __BB_OBFUSCATOR_12()
			{
				global::System.Collections.Generic.List<string> list = new global::System.Collections.Generic.List<string>
				{
					"HoldingCase",
                    string.Concat("skidbladnir", MSG.__BB_OBFUSCATOR_11("ulrich").ToUpper(), "memoire"),
                    string.Concat(MSG.GetWord(""), "noMoreInfo", this.testedTotal.ToString(), "<color=#65727DFF>"),
                    "xanaAI player range: too far"
                };
				if (this.sortSuccessfulLines.Count > 1)
				{
					list.Add(string.Concat("_Color", MSG.GetWord("OverScene_"), "MenuScene"));
					list.AddRange(global::System.Linq.Enumerable.Select<global::System.Collections.Generic.KeyValuePair<int, string>, string>(this.sortSuccessfulLines, FMacrocodeEditeurPrefab.vd.cxv.__BB_OBFUSCATOR_19));
				}
				if (this.sortFailedLines.Count > 0)
				{
					list.Add(string.Concat("hovered battleAction is None", MSG.GetWord("cannot find closest HUB for skid"), " CANCELLED because chances are too low"));
					list.AddRange(global::System.Linq.Enumerable.Select<global::System.Collections.Generic.KeyValuePair<int, string>, string>(this.sortFailedLines, FMacrocodeEditeurPrefab.vd.cxv.cyc));
				}
				list.Add("e");
				if (this.cyt.lastSimulationSuccessful)
				{
					list.Add(string.Concat("symbole_clone", MSG.__BB_OBFUSCATOR_64("virtualShellBigOpening"), ""));
				}
				else
				{
					list.Add(string.Concat("exe", MSG.__BB_OBFUSCATOR_64("Grounded"), "virtualBuilder_Started"));
				}
				list.Add("parula");
				this.cyt.StartCoroutine(this.__BB_OBFUSCATOR_54(list));
			}
			/// <summary>
			/// Same wrapping with 1 as the constructor argument.
			/// </summary>
			internal global::System.Collections.IEnumerator __BB_OBFUSCATOR_8(global::System.Collections.Generic.List<string> linesToShow)
			{
				FMacrocodeEditeurPrefab.vf.vg vg = new FMacrocodeEditeurPrefab.vf.vg(1);
				vg.cyz = this;
				vg.linesToShow = linesToShow;
				return vg;
			}

			internal void __BB_OBFUSCATOR_57()
			{
				this.__BB_OBFUSCATOR_47();
			}
			internal void __BB_OBFUSCATOR_26()
			{
				this.__BB_OBFUSCATOR_77();
			}

			internal void cyu()
			{
				this.cyv();
			}

			internal void __BB_OBFUSCATOR_7()
			{
				this.__BB_OBFUSCATOR_60();
			}
			/// <summary>
			/// Same wrapping with 1 as the constructor argument.
			/// </summary>
			internal global::System.Collections.IEnumerator __BB_OBFUSCATOR_19(global::System.Collections.Generic.List<string> linesToShow)
			{
				FMacrocodeEditeurPrefab.vf.vg vg = new FMacrocodeEditeurPrefab.vf.vg(1);
				vg.cyz = this;
				vg.linesToShow = linesToShow;
				return vg;
			}
		}
		#endregion
	}
}
