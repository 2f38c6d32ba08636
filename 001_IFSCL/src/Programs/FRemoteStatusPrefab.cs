using System.Collections.Generic;
using IFSCL.RealWorld;
using TMPro;
using UnityEngine;

namespace IFSCL.Programs
{
    public class FRemoteStatusPrefab : FContentPrefab
    {
        public Animator mainAnm;
        public TextMeshProUGUI TXT;

		/// <summary>
		/// Template cloned for every line. Initialisation hides it, and a clone copies that
		/// inactive state, which is why dao switches each clone on after creating it.
		/// </summary>
		public RemoteStatusLine linePrefab;
		public Transform linesContainer;
		/// <summary>
		/// Window IDs that already have a line. Every builder adds to this list and to
		/// addedPrgLines together, so entry i of each describes the same program. The Contains
		/// check on this list is what stops duplicate lines.
		/// </summary>
		public List<int>  addedPrgLinesID = new List<int>();
		/// <summary>
		/// Lines created so far. Refresh walks scan the whole list once per program, so 5 remote
		/// programs and 5 lines cost 25 windowID comparisons for that pass.
		/// </summary>
		public List<RemoteStatusLine> addedPrgLines = new List<RemoteStatusLine>();

		private void __BB_OBFUSCATOR_31(ProgramsF _prg)
		{
			if (!addedPrgLinesID.Contains(_prg.GetFenetreId()))
			{
				RemoteStatusLine lastLineItem = Instantiate(linePrefab, linesContainer);
				lastLineItem.__BB_OBFUSCATOR_20(_prg.GetFenetre_TranslatedName(), _prg.GetFenetreId());
				addedPrgLinesID.Add(_prg.GetFenetreId());
				addedPrgLines.Add(lastLineItem);
				lastLineItem.gameObject.SetActive(true);

				_prg.OpenWindowDelegate -= __BB_OBFUSCATOR_28;
				_prg.OpenWindowDelegate += __BB_OBFUSCATOR_18;
				_prg.CloseWindowDelegate -= __BB_OBFUSCATOR_28;
				_prg.CloseWindowDelegate += __BB_OBFUSCATOR_0;
			}
		}

		public void __BB_OBFUSCATOR_3()
		{
			linePrefab.gameObject.SetActive(true);
			foreach (var prg in Pupitre.__BB_OBFUSCATOR_55(__BB_OBFUSCATOR_19()).programs)
			{
				if (prg.hasRemoteFeature)
				{
					__BB_OBFUSCATOR_31(prg);
				}
			}
			foreach (ProgramsFRP prg in Pupitre.__BB_OBFUSCATOR_55(osTarget).programsFRP)
			{
				__BB_OBFUSCATOR_19(prg.linkedProgram);
			}
		}

		public void __BB_OBFUSCATOR_10()
		{
			linePrefab.gameObject.SetActive(true);
			foreach (var prg in Pupitre.GetByOS(__BB_OBFUSCATOR_19()).programs)
			{
				if (prg.hasRemoteFeature)
				{
					__BB_OBFUSCATOR_11(prg);
				}
			}
			foreach (ProgramsFRP prg in Pupitre.__BB_OBFUSCATOR_55(osTarget).programsFRP)
			{
				__BB_OBFUSCATOR_19(prg.linkedProgram);
			}
		}

		public void __BB_OBFUSCATOR_18()
		{
			__BB_OBFUSCATOR_23();
		}

		/// <summary>
		/// Normal build entry. It hides the template, then creates lines through dao, one per
		/// remote-capable program and one per FRP linked program on osTarget. After that, open and
		/// close events refresh the list via OnPrgOpenClose.
		/// </summary>
		public void Initialisation()
		{
			linePrefab.gameObject.SetActive(false);
			foreach (var prg in Pupitre.GetByOS(osTarget).programs)
			{
				// Programs without hasRemoteFeature get no line, so no refresh walk ever touches
				// them.
				if (prg.hasRemoteFeature)
				{
					dao(prg);
				}
			}
			// FRP entries are not filtered by hasRemoteFeature. Each one contributes its
			// linkedProgram, and dao's ID check stops a second line when that program was already
			// added by the loop above.
			foreach (ProgramsFRP prg in Pupitre.GetByOS(osTarget).programsFRP)
			{
				dao(prg.linkedProgram);
			}
		}

		public void __BB_OBFUSCATOR_12()
		{
			linePrefab.gameObject.SetActive(false);
			foreach (var prg in Pupitre.GetByOS(__BB_OBFUSCATOR_19()).programs)
			{
				if (prg.hasRemoteFeature)
				{
					__BB_OBFUSCATOR_31(prg);
				}
			}
			foreach (ProgramsFRP prg in Pupitre.GetByOS(osTarget).programsFRP)
			{
				dao(prg.linkedProgram);
			}
		}

		public void __BB_OBFUSCATOR_4()
		{
			foreach (var prg in Pupitre.__BB_OBFUSCATOR_55(osTarget).programs)
			{
				if (prg.hasRemoteFeature)
				{
					foreach (var line in addedPrgLines)
					{
						if (line.windowID == prg.GetFenetreId())
						{
							line.gameObject.SetActive(prg.installed);
							if (prg.IsOpen())
							{
								line.__BB_OBFUSCATOR_34();
							}
							else
							{
								line.__BB_OBFUSCATOR_19();
							}
						}
					}
				}
			}
			foreach (ProgramsFRP prg in Pupitre.GetByOS(__BB_OBFUSCATOR_19()).programsFRP)
			{
				foreach (var line in addedPrgLines)
				{
					if (line.windowID == prg.__BB_OBFUSCATOR_76())
					{
						line.gameObject.SetActive(prg.installed);
						if (prg.__BB_OBFUSCATOR_27())
						{
							line.__BB_OBFUSCATOR_28();
						}
						else
						{
							line.__BB_OBFUSCATOR_3();
						}
					}
				}
			}
		}

		private void __BB_OBFUSCATOR_19(ProgramsF _prg)
		{
			if (!addedPrgLinesID.Contains(_prg.GetFenetreId()))
			{
				RemoteStatusLine lastLineItem = Instantiate(linePrefab, linesContainer);
				lastLineItem.__BB_OBFUSCATOR_81(_prg.GetFenetre_TranslatedName(),_prg.GetFenetreId());
				addedPrgLinesID.Add(_prg.GetFenetreId());
				addedPrgLines.Add(lastLineItem);
				lastLineItem.gameObject.SetActive(false);
				_prg.OpenWindowDelegate -= __BB_OBFUSCATOR_15;
				_prg.OpenWindowDelegate += __BB_OBFUSCATOR_18;
				_prg.CloseWindowDelegate -= __BB_OBFUSCATOR_18;
				_prg.CloseWindowDelegate += OnPrgOpenClose;
			}
		}

		public void __BB_OBFUSCATOR_24()
		{
			foreach (var prg in Pupitre.__BB_OBFUSCATOR_55(osTarget).programs)
			{
				if (prg.hasRemoteFeature)
				{
					foreach (var line in addedPrgLines)
					{
						if (line.windowID == prg.GetFenetreId())
						{
							line.gameObject.SetActive(prg.installed);
							if (prg.IsOpen())
							{
								line.__BB_OBFUSCATOR_74();
							}
							else
							{
								line.__BB_OBFUSCATOR_80();
							}
						}
					}
				}
			}
			foreach (ProgramsFRP prg in Pupitre.__BB_OBFUSCATOR_55(osTarget).programsFRP)
			{
				foreach (var line in addedPrgLines)
				{
					if (line.windowID == prg.__BB_OBFUSCATOR_45())
					{
						line.gameObject.SetActive(prg.installed);
						if (prg.__BB_OBFUSCATOR_31())
						{
							line.__BB_OBFUSCATOR_34();
						}
						else
						{
							line.__BB_OBFUSCATOR_78();
						}
					}
				}
			}
		}

		public void __BB_OBFUSCATOR_14()
		{
			linePrefab.gameObject.SetActive(true);
			foreach (var prg in Pupitre.GetByOS(osTarget).programs)
			{
				if (prg.hasRemoteFeature)
				{
					dao(prg);
				}
			}
			foreach (ProgramsFRP prg in Pupitre.GetByOS(__BB_OBFUSCATOR_19()).programsFRP)
			{
				dao(prg.linkedProgram);
			}
		}

		public void __BB_OBFUSCATOR_13()
		{
			linePrefab.gameObject.SetActive(false);
			foreach (var prg in Pupitre.GetByOS(__BB_OBFUSCATOR_19()).programs)
			{
				if (prg.hasRemoteFeature)
				{
					__BB_OBFUSCATOR_11(prg);
				}
			}
			foreach (ProgramsFRP prg in Pupitre.GetByOS(__BB_OBFUSCATOR_19()).programsFRP)
			{
				__BB_OBFUSCATOR_11(prg.linkedProgram);
			}
		}

		public void __BB_OBFUSCATOR_15()
		{
			UpdateTXT_Temp();
		}

		public void __BB_OBFUSCATOR_7()
		{
			linePrefab.gameObject.SetActive(true);
			foreach (var prg in Pupitre.GetByOS(__BB_OBFUSCATOR_19()).programs)
			{
				if (prg.hasRemoteFeature)
				{
					__BB_OBFUSCATOR_19(prg);
				}
			}
			foreach (ProgramsFRP prg in Pupitre.__BB_OBFUSCATOR_55(__BB_OBFUSCATOR_19()).programsFRP)
			{
				__BB_OBFUSCATOR_31(prg.linkedProgram);
			}
		}

		public void __BB_OBFUSCATOR_0()
		{
			__BB_OBFUSCATOR_8();
		}

		private void __BB_OBFUSCATOR_11(ProgramsF _prg)
		{
			if (!addedPrgLinesID.Contains(_prg.GetFenetreId()))
			{
				RemoteStatusLine lastLineItem = Instantiate(linePrefab, linesContainer);
				lastLineItem.__BB_OBFUSCATOR_46(_prg.GetFenetre_TranslatedName(),_prg.GetFenetreId());
				addedPrgLinesID.Add(_prg.GetFenetreId());
				addedPrgLines.Add(lastLineItem);
				lastLineItem.gameObject.SetActive(false);
				_prg.OpenWindowDelegate -= __BB_OBFUSCATOR_15;
				_prg.OpenWindowDelegate += __BB_OBFUSCATOR_15;
				_prg.CloseWindowDelegate -= __BB_OBFUSCATOR_18;
				_prg.CloseWindowDelegate += __BB_OBFUSCATOR_0;
			}
		}

		public void __BB_OBFUSCATOR_23()
		{
			foreach (var prg in Pupitre.__BB_OBFUSCATOR_55(__BB_OBFUSCATOR_19()).programs)
			{
				if (prg.hasRemoteFeature)
				{
					foreach (var line in addedPrgLines)
					{
						if (line.windowID == prg.GetFenetreId())
						{
							line.gameObject.SetActive(prg.installed);
							if (prg.IsOpen())
							{
								line.__BB_OBFUSCATOR_35();
							}
							else
							{
								line.__BB_OBFUSCATOR_0();
							}
						}
					}
				}
			}
			foreach (ProgramsFRP prg in Pupitre.GetByOS(osTarget).programsFRP)
			{
				foreach (var line in addedPrgLines)
				{
					if (line.windowID == prg.GetFenetreId())
					{
						line.gameObject.SetActive(prg.installed);
						if (prg.__BB_OBFUSCATOR_0())
						{
							line.__BB_OBFUSCATOR_15();
						}
						else
						{
							line.__BB_OBFUSCATOR_62();
						}
					}
				}
			}
		}

		public void __BB_OBFUSCATOR_28()
		{
			__BB_OBFUSCATOR_26();
		}

		/// <summary>
		/// Refresh walk that calls SetOnline for open programs and other line calls in the
		/// remaining cases.
		/// </summary>
		public void __BB_OBFUSCATOR_17()
		{
			foreach (var prg in Pupitre.__BB_OBFUSCATOR_55(osTarget).programs)
			{
				if (prg.hasRemoteFeature)
				{
					foreach (var line in addedPrgLines)
					{
						if (line.windowID == prg.GetFenetreId())
						{
							line.gameObject.SetActive(prg.installed);
							if (prg.IsOpen())
							{
								line.SetOnline();
							}
							else
							{
								line.__BB_OBFUSCATOR_78();
							}
						}
					}
				}
			}
			foreach (ProgramsFRP prg in Pupitre.__BB_OBFUSCATOR_55(__BB_OBFUSCATOR_19()).programsFRP)
			{
				foreach (var line in addedPrgLines)
				{
					if (line.windowID == prg.__BB_OBFUSCATOR_45())
					{
						line.gameObject.SetActive(prg.installed);
						if (prg.__BB_OBFUSCATOR_25())
						{
							line.__BB_OBFUSCATOR_7();
						}
						else
						{
							line.__BB_OBFUSCATOR_49();
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs the UpdateTXT_Temp refresh with no work of its own.
		/// </summary>
		public void __BB_OBFUSCATOR_20()
		{
			UpdateTXT_Temp();
		}

		public void __BB_OBFUSCATOR_5()
		{
			linePrefab.gameObject.SetActive(true);
			foreach (var prg in Pupitre.__BB_OBFUSCATOR_55(osTarget).programs)
			{
				if (prg.hasRemoteFeature)
				{
					__BB_OBFUSCATOR_31(prg);
				}
			}
			foreach (ProgramsFRP prg in Pupitre.GetByOS(osTarget).programsFRP)
			{
				__BB_OBFUSCATOR_19(prg.linkedProgram);
			}
		}

		public void __BB_OBFUSCATOR_29()
		{
			foreach (var prg in Pupitre.GetByOS(__BB_OBFUSCATOR_19()).programs)
			{
				if (prg.hasRemoteFeature)
				{
					foreach (var line in addedPrgLines)
					{
						if (line.windowID == prg.GetFenetreId())
						{
							line.gameObject.SetActive(prg.installed);
							if (prg.IsOpen())
							{
								line.__BB_OBFUSCATOR_74();
							}
							else
							{
								line.__BB_OBFUSCATOR_60();
							}
						}
					}
				}
			}
			foreach (ProgramsFRP prg in Pupitre.__BB_OBFUSCATOR_55(osTarget).programsFRP)
			{
				foreach (var line in addedPrgLines)
				{
					if (line.windowID == prg.__BB_OBFUSCATOR_62())
					{
						line.gameObject.SetActive(prg.installed);
						if (prg.IsOpen())
						{
							line.__BB_OBFUSCATOR_70();
						}
						else
						{
							line.__BB_OBFUSCATOR_30();
						}
					}
				}
			}
		}

		public void __BB_OBFUSCATOR_30()
		{
			foreach (var prg in Pupitre.__BB_OBFUSCATOR_55(osTarget).programs)
			{
				if (prg.hasRemoteFeature)
				{
					foreach (var line in addedPrgLines)
					{
						if (line.windowID == prg.GetFenetreId())
						{
							line.gameObject.SetActive(prg.installed);
							if (prg.IsOpen())
							{
								line.__BB_OBFUSCATOR_70();
							}
							else
							{
								line.__BB_OBFUSCATOR_80();
							}
						}
					}
				}
			}
			foreach (ProgramsFRP prg in Pupitre.__BB_OBFUSCATOR_55(osTarget).programsFRP)
			{
				foreach (var line in addedPrgLines)
				{
					if (line.windowID == prg.__BB_OBFUSCATOR_45())
					{
						line.gameObject.SetActive(prg.installed);
						if (prg.__BB_OBFUSCATOR_19())
						{
							line.__BB_OBFUSCATOR_39();
						}
						else
						{
							line.__BB_OBFUSCATOR_64();
						}
					}
				}
			}
		}

		public void __BB_OBFUSCATOR_8()
		{
			foreach (var prg in Pupitre.GetByOS(osTarget).programs)
			{
				if (prg.hasRemoteFeature)
				{
					foreach (var line in addedPrgLines)
					{
						if (line.windowID == prg.GetFenetreId())
						{
							line.gameObject.SetActive(prg.installed);
							if (prg.IsOpen(false))
							{
								line.__BB_OBFUSCATOR_59();
							}
							else
							{
								line.__BB_OBFUSCATOR_65();
							}
						}
					}
				}
			}
			foreach (ProgramsFRP prg in Pupitre.GetByOS(osTarget).programsFRP)
			{
				foreach (var line in addedPrgLines)
				{
					if (line.windowID == prg.__BB_OBFUSCATOR_55())
					{
						line.gameObject.SetActive(prg.installed);
						if (prg.__BB_OBFUSCATOR_40())
						{
							line.__BB_OBFUSCATOR_28();
						}
						else
						{
							line.__BB_OBFUSCATOR_41();
						}
					}
				}
			}
		}

		public void __BB_OBFUSCATOR_1()
		{
			linePrefab.gameObject.SetActive(true);
			foreach (var prg in Pupitre.GetByOS(__BB_OBFUSCATOR_19()).programs)
			{
				if (prg.hasRemoteFeature)
				{
					__BB_OBFUSCATOR_11(prg);
				}
			}
			foreach (ProgramsFRP prg in Pupitre.__BB_OBFUSCATOR_55(__BB_OBFUSCATOR_19()).programsFRP)
			{
				dao(prg.linkedProgram);
			}
		}

		/// <summary>
		/// Runs UpdateTXT_Temp.
		/// </summary>
		public void __BB_OBFUSCATOR_32()
		{
			UpdateTXT_Temp();
		}

		public void __BB_OBFUSCATOR_22()
		{
			linePrefab.gameObject.SetActive(true);
			foreach (var prg in Pupitre.__BB_OBFUSCATOR_55(__BB_OBFUSCATOR_19()).programs)
			{
				if (prg.hasRemoteFeature)
				{
					dao(prg);
				}
			}
			foreach (ProgramsFRP prg in Pupitre.__BB_OBFUSCATOR_55(__BB_OBFUSCATOR_19()).programsFRP)
			{
				__BB_OBFUSCATOR_11(prg.linkedProgram);
			}
		}

		public void __BB_OBFUSCATOR_9()
		{
			linePrefab.gameObject.SetActive(true);
			foreach (var prg in Pupitre.GetByOS(osTarget).programs)
			{
				if (prg.hasRemoteFeature)
				{ 
					__BB_OBFUSCATOR_31(prg);
				}
			}
			foreach (ProgramsFRP prg in Pupitre.GetByOS(osTarget).programsFRP)
			{
				dao(prg.linkedProgram);
			}
		}

		public void __BB_OBFUSCATOR_26()
		{
			foreach (var prg in Pupitre.__BB_OBFUSCATOR_55(__BB_OBFUSCATOR_19()).programs)
			{
				if (prg.hasRemoteFeature)
				{
					foreach (var line in addedPrgLines)
					{
						if (line.windowID == prg.GetFenetreId())
						{
							line.gameObject.SetActive(prg.installed);
							if (prg.IsOpen())
							{
								line.__BB_OBFUSCATOR_28();
							}
							else
							{
								line.__BB_OBFUSCATOR_62();
							}
						}
					}
				}
			}
			foreach (ProgramsFRP prg in Pupitre.__BB_OBFUSCATOR_55(osTarget).programsFRP)
			{
				foreach (var line in addedPrgLines)
				{
					if (line.windowID == prg.__BB_OBFUSCATOR_55())
					{
						line.gameObject.SetActive(prg.installed);
						if (prg.__BB_OBFUSCATOR_0())
						{
							line.__BB_OBFUSCATOR_59();
						}
						else
						{
							line.__BB_OBFUSCATOR_0();
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets every matched line's state from scratch on each call. For each remote-capable
		/// program and each FRP entry on osTarget, every line whose windowID equals that ID is
		/// shown only if installed, and is set online or offline. It creates no lines, and lines
		/// whose ID matches nothing keep their last state, so a build pass must run first.
		/// </summary>
		public void UpdateTXT_Temp()
		{
			foreach (var prg in Pupitre.GetByOS(osTarget).programs)
			{
				if (prg.hasRemoteFeature)
				{
					foreach (var line in addedPrgLines)
					{
						if (line.windowID == prg.GetFenetreId())
						{
							// Visibility and status are set separately, so a program that is open
							// but not installed still gets SetOnline on a hidden line.
							line.gameObject.SetActive(prg.installed);
							// Regular programs are tested with IsOpen(false), while FRP entries
							// below use IsOpen() with no argument.
							if (prg.IsOpen(false))
							{
								line.SetOnline();
							}
							else
							{
								line.SetOffline();
							}
						}
					}
				}
			}
			foreach (ProgramsFRP prg in Pupitre.GetByOS(osTarget).programsFRP)
			{
				foreach (var line in addedPrgLines)
				{
					if (line.windowID == prg.GetFenetreId())
					{
						line.gameObject.SetActive(prg.installed);
						if (prg.IsOpen())
						{
							line.SetOnline();
						}
						else
						{
							line.SetOffline();
						}
					}
				}
			}
		}

		public void __BB_OBFUSCATOR_2()
		{
			linePrefab.gameObject.SetActive(false);
			foreach (var prg in Pupitre.__BB_OBFUSCATOR_55(osTarget).programs)
			{
				if (prg.hasRemoteFeature)
				{
					__BB_OBFUSCATOR_31(prg);
				}
			}
			foreach (ProgramsFRP prg in Pupitre.__BB_OBFUSCATOR_55(__BB_OBFUSCATOR_19()).programsFRP)
			{
				__BB_OBFUSCATOR_11(prg.linkedProgram);
			}
		}

		/// <summary>
		/// Handler that dao attaches to both delegates. A single open or close of any tracked
		/// program refreshes every line, not only its own.
		/// </summary>
		public void OnPrgOpenClose()
		{
			UpdateTXT_Temp();
		}

		public void __BB_OBFUSCATOR_6()
		{
			linePrefab.gameObject.SetActive(false);
			foreach (var prg in Pupitre.GetByOS(__BB_OBFUSCATOR_19()).programs)
			{
				if (prg.hasRemoteFeature)
				{
					dao(prg);
				}
			}
			foreach (ProgramsFRP prg in Pupitre.GetByOS(__BB_OBFUSCATOR_19()).programsFRP)
			{
				__BB_OBFUSCATOR_31(prg.linkedProgram);
			}
		}

		/// <summary>
		/// Refresh walk that tests programs with IsOpen(false) and FRP entries with IsOpen().
		/// </summary>
		public void __BB_OBFUSCATOR_21()
		{
			foreach (var prg in Pupitre.__BB_OBFUSCATOR_55(osTarget).programs)
			{
				if (prg.hasRemoteFeature)
				{
					foreach (var line in addedPrgLines)
					{
						if (line.windowID == prg.GetFenetreId())
						{
							line.gameObject.SetActive(prg.installed);
							if (prg.IsOpen(false))
							{
								line.__BB_OBFUSCATOR_51();
							}
							else
							{
								line.__BB_OBFUSCATOR_36();
							}
						}
					}
				}
			}
			foreach (ProgramsFRP prg in Pupitre.GetByOS(osTarget).programsFRP)
			{
				foreach (var line in addedPrgLines)
				{
					if (line.windowID == prg.GetFenetreId())
					{
						line.gameObject.SetActive(prg.installed);
						if (prg.IsOpen())
						{
							line.__BB_OBFUSCATOR_55();
						}
						else
						{
							line.__BB_OBFUSCATOR_11();
						}
					}
				}
			}
		}

		/// <summary>
		/// Main line builder. For a new window ID it clones linePrefab into linesContainer, labels
		/// the clone via Setup with the translated window name and ID, records it in both lists at
		/// the same index, activates it, and hooks OnPrgOpenClose to the program's open and close
		/// delegates.
		/// </summary>
		private void dao(ProgramsF _prg)
		{
			// Duplicate guard: a program reached twice, once in programs and again as an FRP
			// linkedProgram, gets one line. If both carry ID 3, the second call does nothing.
			if (!addedPrgLinesID.Contains(_prg.GetFenetreId()))
			{
				RemoteStatusLine lastLineItem = Instantiate(linePrefab, linesContainer);
				lastLineItem.Setup(_prg.GetFenetre_TranslatedName(),_prg.GetFenetreId());
				addedPrgLinesID.Add(_prg.GetFenetreId());
				addedPrgLines.Add(lastLineItem);
				// Needed because the clone copies the template's inactive state after
				// Initialisation hides it.
				lastLineItem.gameObject.SetActive(true);

				// Removing before adding keeps a single subscription on each delegate even if the
				// handler was attached before, so one event never triggers two refreshes.
				_prg.OpenWindowDelegate -= OnPrgOpenClose;
				_prg.OpenWindowDelegate += OnPrgOpenClose;
				_prg.CloseWindowDelegate -= OnPrgOpenClose;
				_prg.CloseWindowDelegate += OnPrgOpenClose;
			}
		}

		public void __BB_OBFUSCATOR_16()
		{
			linePrefab.gameObject.SetActive(true);
			foreach (var prg in Pupitre.__BB_OBFUSCATOR_55(__BB_OBFUSCATOR_19()).programs)
			{
				if (prg.hasRemoteFeature)
				{
					__BB_OBFUSCATOR_31(prg);
				}
			}
			foreach (ProgramsFRP prg in Pupitre.__BB_OBFUSCATOR_55(osTarget).programsFRP)
			{
				__BB_OBFUSCATOR_31(prg.linkedProgram);
			}
		}

		public void __BB_OBFUSCATOR_27()
		{
			__BB_OBFUSCATOR_4();
		}

		public void __BB_OBFUSCATOR_25()
		{
			foreach (var prg in Pupitre.GetByOS(__BB_OBFUSCATOR_19()).programs)
			{
				if (prg.hasRemoteFeature)
				{
					foreach (var line in addedPrgLines)
					{
						if (line.windowID == prg.GetFenetreId())
						{
							line.gameObject.SetActive(prg.installed);
							if (prg.IsOpen())
							{
								line.__BB_OBFUSCATOR_66();
							}
							else
							{
								line.__BB_OBFUSCATOR_77();
							}
						}
					}
				}
			}
			foreach (ProgramsFRP prg in Pupitre.GetByOS(osTarget).programsFRP)
			{
				foreach (var line in addedPrgLines)
				{
					if (line.windowID == prg.__BB_OBFUSCATOR_39())
					{
						line.gameObject.SetActive(prg.installed);
						if (prg.__BB_OBFUSCATOR_27())
						{
							line.SetOnline();
						}
						else
						{
							line.__BB_OBFUSCATOR_77();
						}
					}
				}
			}
		}
    }
}
