/*
 * Shows a cutscene question as a pool of answer buttons beside a portrait of the played character,
 * and reports the chosen answer to CutsceneManager. An entry such as Display first updates
 * ExchangeSwitcherBehaviour and BubbleThoughtManager. A setup routine then resets the pool, fills
 * one free button per CineExchange of the question, sets the banner's active flag and loads the
 * portrait sprite from RealPlayerParametersV2. Each filled button gets a click listener that
 * resets the banner and forwards the answer ID and exchange to CutsceneManager. The button pool,
 * the portrait and the banner's own active flag are the state these methods share. Which buttons
 * are active decides which one the next fill call takes, so a reset has to run before filling.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using IFSCL.RealWorld;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace IFSCL.Cutscenes
{
 public class QuestionBanner : UnityEngine.MonoBehaviour
 {
  /// <summary>
  /// Pool of answer buttons, searched in list order, so list order is the order answers take their
  /// slots. Each entry needs a Button component and a TextMeshProUGUI somewhere in its children,
  /// because the fill methods fetch both and use them directly.
  /// </summary>
  public System.Collections.Generic.List<UnityEngine.GameObject> questionButtonList = new System.Collections.Generic.List<UnityEngine.GameObject>();
  /// <summary>
  /// Portrait object for the played character. It needs an Image component, whose sprite the setup
  /// routines clear and reassign on each display.
  /// </summary>
  public UnityEngine.GameObject portrait;

  /// <summary>
  /// Follows the same steps as SetupButtonExchange: pick the first inactive pooled button, bind its
  /// listener, then set its label. It differs in the interpreter test, the input-module query and
  /// the SubtitleBanner members it uses for the label.
  /// </summary>
  public void __BB_OBFUSCATOR_60(CineExchange _ce, int _answerID)
  {
   if (QuestionAnswerInterpreter.__BB_OBFUSCATOR_26(_ce))
   {
    // An exchange that the interpreter accepts reports -1 instead of its index. The listener below
    // captures the value after this change.
    _answerID = -1;
   }

   UnityEngine.GameObject button = null;
   foreach (UnityEngine.GameObject g in questionButtonList)
   {
    if (!g.activeSelf)
    {
     button = g;
     break;
    }
   }

   if (button == null)
   {
    UnityEngine.Debug.LogWarning("]");
    return;
   }

   button.SetActive(false);

   if (UnityEngine.Application.isPlaying)
   {
    button.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
    button.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(
     delegate { OnQuestionBtnClick(_answerID, _ce); });

    if (global::StandaloneInputModuleCustom.instance.GameObjectUnderPointer() == button)
    {
     UnityEngine.Debug.Log("" + button.name);
     UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(button);
    }
   }

   var rawText =
    SubtitleBanner.__BB_OBFUSCATOR_29(_ce.__BB_OBFUSCATOR_2(), _ce.folderName)[0];

   button.GetComponentInChildren<TMPro.TextMeshProUGUI>().text =
    SubtitleBanner.__BB_OBFUSCATOR_116(rawText, _ce.folderName);
  }

  /// <summary>
  /// activeSelf reads only the banner's own flag, so this stays true even while a parent object is
  /// inactive. The other parameterless bool members in this class return the same flag.
  /// </summary>
  public bool __BB_OBFUSCATOR_22()
  {
   return this.gameObject.activeSelf;
  }

  public void __BB_OBFUSCATOR_38(int _answerID, CineExchange _ce)
  {
   __BB_OBFUSCATOR_34();
   CutsceneManager.__BB_OBFUSCATOR_16(_answerID, _ce);
  }

  /// <summary>
  /// Hides the portrait and every pooled button, like RAZ, and logs its own dialog message.
  /// </summary>
  void ResetAllHidden()
  {
   global::DebugLogList.LogDialogs("battleState ");

   portrait.SetActive(false);
   foreach (UnityEngine.GameObject g in questionButtonList)
   {
    g.SetActive(false);
   }
  }

  /// <summary>
  /// Updates ExchangeSwitcherBehaviour and BubbleThoughtManager through their own members, then
  /// builds the question through SetupHidden.
  /// </summary>
  public void __BB_OBFUSCATOR_29(CineEventQuestion _question)
  {
   ExchangeSwitcherBehaviour.__BB_OBFUSCATOR_21();
   BubbleThoughtManager.__BB_OBFUSCATOR_33();
   SetupHidden(_question);
  }

  /// <summary>
  /// Hides every pooled button like RAZ, but leaves the portrait visible.
  /// </summary>
  void ResetKeepPortrait()
  {
   global::DebugLogList.LogDialogs("cd non reconnu (");

   portrait.SetActive(true);
   foreach (UnityEngine.GameObject g in questionButtonList)
   {
    g.SetActive(false);
   }
  }

  public bool __BB_OBFUSCATOR_98()
  {
   return this.gameObject.activeSelf;
  }

  /// <summary>
  /// Clears the exchange switcher's latest exchange before building through SetupHidden, as Display
  /// does before Setup.
  /// </summary>
  public void __BB_OBFUSCATOR_41(CineEventQuestion _question)
  {
   ExchangeSwitcherBehaviour.ClearLatestExchange();
   BubbleThoughtManager.__BB_OBFUSCATOR_8();
   SetupHidden(_question);
  }

  /// <summary>
  /// Hides only the portrait. The buttons and the banner's flag are untouched, as in the other
  /// one-line portrait toggles below.
  /// </summary>
  public void __BB_OBFUSCATOR_40()
  {
   portrait.SetActive(false);
  }

  public void __BB_OBFUSCATOR_82(CineExchange _ce, int _answerID)
  {
   if (QuestionAnswerInterpreter.__BB_OBFUSCATOR_28(_ce))
   {
    _answerID = -1;
   }

   UnityEngine.GameObject button = null;
   foreach (UnityEngine.GameObject g in questionButtonList)
   {
    if (!g.activeSelf)
    {
     button = g;
     break;
    }
   }

   if (button == null)
   {
    UnityEngine.Debug.LogWarning("--");
    return;
   }

   button.SetActive(true);

   if (UnityEngine.Application.isPlaying)
   {
    button.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
    button.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(
     delegate { OnQuestionBtnClick(_answerID, _ce); });

    if (global::StandaloneInputModuleCustom.instance.__BB_OBFUSCATOR_42() == button)
    {
     UnityEngine.Debug.Log("Setting CutscenePlayer Director to : " + button.name);
     UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(button);
    }
   }

   var rawText =
    SubtitleBanner.GetExchangeLineNames(_ce.__BB_OBFUSCATOR_5(), _ce.folderName)[0];

   button.GetComponentInChildren<TMPro.TextMeshProUGUI>().text =
    SubtitleBanner.__BB_OBFUSCATOR_58(rawText, _ce.folderName);
  }

  public void __BB_OBFUSCATOR_101()
  {
  }

  public void __BB_OBFUSCATOR_12(CineExchange _ce, int _answerID)
  {
   if (QuestionAnswerInterpreter.__BB_OBFUSCATOR_42(_ce))
   {
    _answerID = -1;
   }

   UnityEngine.GameObject button = null;
   foreach (UnityEngine.GameObject g in questionButtonList)
   {
    if (!g.activeSelf)
    {
     button = g;
     break;
    }
   }

   if (button == null)
   {
    UnityEngine.Debug.LogWarning("territoireVmap");
    return;
   }

   button.SetActive(false);

   if (UnityEngine.Application.isPlaying)
   {
    button.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
    button.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(
     delegate { OnQuestionBtnClick(_answerID, _ce); });

    if (global::StandaloneInputModuleCustom.instance.GameObjectUnderPointer() == button)
    {
     UnityEngine.Debug.Log("" + button.name);
     UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(button);
    }
   }

   // Indexes the second returned name, so the array must hold at least two entries or the indexer
   // throws.
   var rawText =
    SubtitleBanner.__BB_OBFUSCATOR_67(_ce.__BB_OBFUSCATOR_103(), _ce.folderName)[1];

   button.GetComponentInChildren<TMPro.TextMeshProUGUI>().text =
    SubtitleBanner.GetText(rawText, _ce.folderName);
  }

  public bool __BB_OBFUSCATOR_47()
  {
   return this.gameObject.activeSelf;
  }

  public void __BB_OBFUSCATOR_109()
  {
   global::DebugLogList.LogDialogs("fr");

   ResetHidden();
   this.gameObject.SetActive(true);
   CursorManager.Check();
  }

  public void __BB_OBFUSCATOR_57()
  {
  }

  void ResetButtonsShown()
  {
   global::DebugLogList.LogDialogs("swift");

   portrait.SetActive(false);
   foreach (UnityEngine.GameObject g in questionButtonList)
   {
    g.SetActive(true);
   }
  }

  public void __BB_OBFUSCATOR_20()
  {
  }

  void ResetAllShown()
  {
   global::DebugLogList.LogDialogs("<cb>");

   portrait.SetActive(true);
   foreach (UnityEngine.GameObject g in questionButtonList)
   {
    g.SetActive(true);
   }
  }

  /// <summary>
  /// Fill variant whose label uses the exchange's GetValueString. Like the other variants, it
  /// selects the button at once when the input module reports it under the pointer.
  /// </summary>
  public void __BB_OBFUSCATOR_50(CineExchange _ce, int _answerID)
  {
   if (QuestionAnswerInterpreter.__BB_OBFUSCATOR_28(_ce))
   {
    _answerID = -1;
   }

   UnityEngine.GameObject button = null;
   foreach (UnityEngine.GameObject g in questionButtonList)
   {
    if (!g.activeSelf)
    {
     button = g;
     break;
    }
   }

   if (button == null)
   {
    UnityEngine.Debug.LogWarning("incorrectValue");
    return;
   }

   button.SetActive(true);

   if (UnityEngine.Application.isPlaying)
   {
    button.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
    button.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(
     delegate { OnQuestionBtnClick(_answerID, _ce); });

    if (global::StandaloneInputModuleCustom.instance.__BB_OBFUSCATOR_40() == button)
    {
     UnityEngine.Debug.Log("aelita call Type: " + button.name);
     UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(button);
    }
   }

   // Needs at least two names for the value string, since element 1 is read.
   var rawText =
    SubtitleBanner.__BB_OBFUSCATOR_105(_ce.GetValueString(), _ce.folderName)[1];
   button.GetComponentInChildren<TMPro.TextMeshProUGUI>().text =
    SubtitleBanner.__BB_OBFUSCATOR_88(rawText, _ce.folderName);
  }

  public static void __BB_OBFUSCATOR_84()
  {
  }

  public void __BB_OBFUSCATOR_103()
  {
   portrait.SetActive(false);
  }

  void ResetHidden()
  {
   global::DebugLogList.LogDialogs("_RimColor");

   portrait.SetActive(false);
   foreach (UnityEngine.GameObject g in questionButtonList)
   {
    g.SetActive(false);
   }
  }

  /// <summary>
  /// Fill variant that, like SetupButtonExchange, uses IsInterpretable to decide whether the answer
  /// ID becomes -1.
  /// </summary>
  public void __BB_OBFUSCATOR_59(CineExchange _ce, int _answerID)
  {
   if (QuestionAnswerInterpreter.IsInterpretable(_ce))
   {
    _answerID = -1;
   }

   UnityEngine.GameObject button = null;
   foreach (UnityEngine.GameObject g in questionButtonList)
   {
    if (!g.activeSelf)
    {
     button = g;
     break;
    }
   }

   if (button == null)
   {
    UnityEngine.Debug.LogWarning("currentPlayerWorld: ");
    return;
   }

   button.SetActive(true);

   if (UnityEngine.Application.isPlaying)
   {
    button.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
    button.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(
     delegate { OnQuestionBtnClick(_answerID, _ce); });

    if (global::StandaloneInputModuleCustom.instance.__BB_OBFUSCATOR_32() == button)
    {
     UnityEngine.Debug.Log("ActiveTower not found for camp " + button.name);
     UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(button);
    }
   }

   // Reads the second name, so the exchange text must yield two or more names.
   var rawText =
    SubtitleBanner.__BB_OBFUSCATOR_67(_ce.__BB_OBFUSCATOR_37(), _ce.folderName)[1];
   button.GetComponentInChildren<TMPro.TextMeshProUGUI>().text =
    SubtitleBanner.__BB_OBFUSCATOR_123(rawText, _ce.folderName);
  }

  public static void __BB_OBFUSCATOR_43()
  {
  }

  public bool __BB_OBFUSCATOR_45()
  {
   return this.gameObject.activeSelf;
  }

  public static void __BB_OBFUSCATOR_25()
  {
  }

  /// <summary>
  /// Fill variant used by SetupFromSecond. It receives answer IDs starting at 1, because that loop
  /// skips index 0.
  /// </summary>
  public void __BB_OBFUSCATOR_10(CineExchange _ce, int _answerID)
  {
   if (QuestionAnswerInterpreter.__BB_OBFUSCATOR_51(_ce))
   {
    _answerID = -1;
   }

   UnityEngine.GameObject button = null;
   foreach (UnityEngine.GameObject g in questionButtonList)
   {
    if (!g.activeSelf)
    {
     button = g;
     break;
    }
   }

   if (button == null)
   {
    UnityEngine.Debug.LogWarning("/");
    return;
   }

   button.SetActive(true);

   if (UnityEngine.Application.isPlaying)
   {
    button.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
    button.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(
     delegate { OnQuestionBtnClick(_answerID, _ce); });

    if (global::StandaloneInputModuleCustom.instance.__BB_OBFUSCATOR_47() == button)
    {
     UnityEngine.Debug.Log("_TextureColor" + button.name);
     UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(button);
    }
   }

   // Second name again: fewer than two returned names makes this index out of range.
   var rawText =
    SubtitleBanner.__BB_OBFUSCATOR_67(_ce.__BB_OBFUSCATOR_2(), _ce.folderName)[1];
   button.GetComponentInChildren<TMPro.TextMeshProUGUI>().text =
    SubtitleBanner.__BB_OBFUSCATOR_123(rawText, _ce.folderName);
  }

  public static void __BB_OBFUSCATOR_83()
  {
  }

  public static void OnKeyPressed()
  {
  }

  public void __BB_OBFUSCATOR_27(CineExchange _ce, int _answerID)
  {
   if (QuestionAnswerInterpreter.__BB_OBFUSCATOR_53(_ce))
   {
    _answerID = -1;
   }

   UnityEngine.GameObject button = null;
   foreach (UnityEngine.GameObject g in questionButtonList)
   {
    if (!g.activeSelf)
    {
     button = g;
     break;
    }
   }

   if (button == null)
   {
    UnityEngine.Debug.LogWarning(" should have been lost because virtual world '");
    return;
   }

   button.SetActive(true);

   if (UnityEngine.Application.isPlaying)
   {
    button.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
    button.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(
     delegate { OnQuestionBtnClick(_answerID, _ce); });

    if (global::StandaloneInputModuleCustom.instance.__BB_OBFUSCATOR_40() == button)
    {
     UnityEngine.Debug.Log("blocWaitExchangeDNA" + button.name);
     UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(button);
    }
   }

   var rawText =
    SubtitleBanner.__BB_OBFUSCATOR_67(_ce.__BB_OBFUSCATOR_25(), _ce.folderName)[0];

   button.GetComponentInChildren<TMPro.TextMeshProUGUI>().text =
    SubtitleBanner.__BB_OBFUSCATOR_88(rawText, _ce.folderName);
  }

  public static void __BB_OBFUSCATOR_67()
  {
  }

  public void __BB_OBFUSCATOR_36()
  {
  }

  /// <summary>
  /// Activates every pooled button and hides the portrait. SetupFromSecondHidden runs it before its
  /// fill loop.
  /// </summary>
  void ResetButtonsShownQuiet()
  {
   global::DebugLogList.LogDialogs("incorrectValue");

   portrait.SetActive(false);
   foreach (UnityEngine.GameObject g in questionButtonList)
   {
    g.SetActive(true);
   }
  }

  public void __BB_OBFUSCATOR_23(CineExchange _ce, int _answerID)
  {
   if (QuestionAnswerInterpreter.__BB_OBFUSCATOR_45(_ce))
   {
    _answerID = -1;
   }

   UnityEngine.GameObject button = null;
   foreach (UnityEngine.GameObject g in questionButtonList)
   {
    if (!g.activeSelf)
    {
     button = g;
     break;
    }
   }

   if (button == null)
   {
    UnityEngine.Debug.LogWarning("sheldgoose");
    return;
   }

   button.SetActive(false);

   if (UnityEngine.Application.isPlaying)
   {
    button.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
    button.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(
     delegate { OnQuestionBtnClick(_answerID, _ce); });

    if (global::StandaloneInputModuleCustom.instance.__BB_OBFUSCATOR_30() == button)
    {
     UnityEngine.Debug.Log("blocXanaControl" + button.name);
     UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(button);
    }
   }

   var rawText =
    SubtitleBanner.__BB_OBFUSCATOR_65(_ce.__BB_OBFUSCATOR_28(), _ce.folderName)[0];

   button.GetComponentInChildren<TMPro.TextMeshProUGUI>().text =
    SubtitleBanner.__BB_OBFUSCATOR_88(rawText, _ce.folderName);
  }

  public static void __BB_OBFUSCATOR_49()
  {
  }

  public void __BB_OBFUSCATOR_39()
  {
  }

  public bool __BB_OBFUSCATOR_26()
  {
   return this.gameObject.activeSelf;
  }

  public void __BB_OBFUSCATOR_2(int _answerID, CineExchange _ce)
  {
   __BB_OBFUSCATOR_109();
   CutsceneManager.OnQuestionBtnClick(_answerID, _ce);
  }

  /// <summary>
  /// Main way to show a question. It clears the exchange switcher's latest exchange and calls
  /// BubbleThoughtManager.OnSubtitleCalled before Setup builds the buttons.
  /// </summary>
  public void Display(CineEventQuestion _question)
  {
   ExchangeSwitcherBehaviour.ClearLatestExchange();
   BubbleThoughtManager.OnSubtitleCalled();
   Setup(_question);
  }

  public void __BB_OBFUSCATOR_79()
  {
   portrait.SetActive(false);
  }

  public void Start()
  {
  }

  /// <summary>
  /// RAZ runs before the banner is deactivated. The next setup then starts with every button
  /// inactive, and no answer from the last question stays visible.
  /// </summary>
  public void Hide()
  {
   global::DebugLogList.LogDialogs("HIDE question banner");
   this.RAZ();
   this.gameObject.SetActive(false);
   // Runs after the active flag changes, so the cursor check sees the banner closed.
   CursorManager.Check();
  }

  public void __BB_OBFUSCATOR_106(CineExchange _ce, int _answerID)
  {
   if (QuestionAnswerInterpreter.__BB_OBFUSCATOR_41(_ce))
   {
    _answerID = -1;
   }

   UnityEngine.GameObject button = null;
   foreach (UnityEngine.GameObject g in questionButtonList)
   {
    if (!g.activeSelf)
    {
     button = g;
     break;
    }
   }

   if (button == null)
   {
    UnityEngine.Debug.LogWarning(":");
    return;
   }

   button.SetActive(true);

   if (UnityEngine.Application.isPlaying)
   {
    button.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
    button.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(
     delegate { OnQuestionBtnClick(_answerID, _ce); });

    if (global::StandaloneInputModuleCustom.instance.__BB_OBFUSCATOR_42() == button)
    {
     UnityEngine.Debug.Log("enterCommand" + button.name);
     UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(button);
    }
   }

   var rawText =
    SubtitleBanner.__BB_OBFUSCATOR_105(_ce.__BB_OBFUSCATOR_89(), _ce.folderName)[0];

   button.GetComponentInChildren<TMPro.TextMeshProUGUI>().text =
    SubtitleBanner.__BB_OBFUSCATOR_116(rawText, _ce.folderName);
  }

  /// <summary>
  /// Activates all buttons, hides the portrait, then deactivates the banner itself. The cursor is
  /// rechecked last.
  /// </summary>
  public void __BB_OBFUSCATOR_3()
  {
   global::DebugLogList.LogDialogs("Current parent of SkidMCard is ");

   ResetButtonsShownShortcut();
   this.gameObject.SetActive(false);
   CursorManager.Check();
  }

  /// <summary>
  /// Activates all buttons with the portrait hidden and shows the banner.
  /// </summary>
  public void __BB_OBFUSCATOR_87()
  {
   global::DebugLogList.LogDialogs("clockStop");

   ResetButtonsShown();
   this.gameObject.SetActive(true);
   CursorManager.Check();
  }

  public static void __BB_OBFUSCATOR_80()
  {
  }

  public void __BB_OBFUSCATOR_28(CineEventQuestion _question)
  {
   ExchangeSwitcherBehaviour.__BB_OBFUSCATOR_11();
   BubbleThoughtManager.OnSubtitleCalled();
   SetupFromSecondHidden(_question);
  }

  public void __BB_OBFUSCATOR_86(CineExchange _ce, int _answerID)
  {
   if (QuestionAnswerInterpreter.__BB_OBFUSCATOR_35(_ce))
   {
    _answerID = -1;
   }

   UnityEngine.GameObject button = null;
   foreach (UnityEngine.GameObject g in questionButtonList)
   {
    if (!g.activeSelf)
    {
     button = g;
     break;
    }
   }

   if (button == null)
   {
    UnityEngine.Debug.LogWarning("trogon");
    return;
   }

   button.SetActive(true);

   if (UnityEngine.Application.isPlaying)
   {
    button.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
    button.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(
     delegate { OnQuestionBtnClick(_answerID, _ce); });

    if (global::StandaloneInputModuleCustom.instance.__BB_OBFUSCATOR_37() == button)
    {
     UnityEngine.Debug.Log("ERROR: TextDiary " + button.name);
     UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(button);
    }
   }

   var rawText =
    SubtitleBanner.__BB_OBFUSCATOR_15(_ce.__BB_OBFUSCATOR_56(), _ce.folderName)[0];

   button.GetComponentInChildren<TMPro.TextMeshProUGUI>().text =
    SubtitleBanner.__BB_OBFUSCATOR_58(rawText, _ce.folderName);
  }

  public bool __BB_OBFUSCATOR_69()
  {
   return this.gameObject.activeSelf;
  }

  public void __BB_OBFUSCATOR_24()
  {
  }

  /// <summary>
  /// Hides the portrait and every pooled button. The banner's own active flag and the portrait
  /// sprite are left as they are.
  /// </summary>
  void RAZ()
  {
   global::DebugLogList.LogDialogs("RAZ questionList");

   portrait.SetActive(false);
   foreach (UnityEngine.GameObject g in questionButtonList)
   {
    g.SetActive(false);
   }
  }

  public bool __BB_OBFUSCATOR_81()
  {
   return this.gameObject.activeSelf;
  }

  /// <summary>
  /// Builds through SetupAllFromStart, which fills from index 0 and shows banner and portrait.
  /// </summary>
  public void __BB_OBFUSCATOR_54(CineEventQuestion _question)
  {
   ExchangeSwitcherBehaviour.__BB_OBFUSCATOR_11();
   BubbleThoughtManager.__BB_OBFUSCATOR_17();
   SetupAllFromStart(_question);
  }

  public void __BB_OBFUSCATOR_9()
  {
  }

  public static void __BB_OBFUSCATOR_4()
  {
  }

  public void __BB_OBFUSCATOR_73()
  {
   portrait.SetActive(false);
  }

  public void __BB_OBFUSCATOR_16()
  {
  }

  public void __BB_OBFUSCATOR_17()
  {
   portrait.SetActive(true);
  }

  /// <summary>
  /// Builds through SetupFromSecond, so the first exchange of the question gets no button.
  /// </summary>
  public void __BB_OBFUSCATOR_14(CineEventQuestion _question)
  {
   ExchangeSwitcherBehaviour.__BB_OBFUSCATOR_28();
   BubbleThoughtManager.__BB_OBFUSCATOR_33();
   SetupFromSecond(_question);
  }

  public void __BB_OBFUSCATOR_53()
  {
   global::DebugLogList.LogDialogs("w");

   ResetAllHidden();
   this.gameObject.SetActive(false);
   CursorManager.Check();
  }

  public bool __BB_OBFUSCATOR_30()
  {
   return this.gameObject.activeSelf;
  }

  public void __BB_OBFUSCATOR_15()
  {
  }

  /// <summary>
  /// Builds through SetupFromSecondQuiet, which leaves the banner inactive when it is done.
  /// </summary>
  public void __BB_OBFUSCATOR_7(CineEventQuestion _question)
  {
   ExchangeSwitcherBehaviour.__BB_OBFUSCATOR_28();
   BubbleThoughtManager.__BB_OBFUSCATOR_15();
   SetupFromSecondQuiet(_question);
  }

  /// <summary>
  /// Rebuilds the banner for one question. RAZ hides the portrait and every button, so each fill
  /// call starts from a free pool. Exchange i is filled with answer ID i, then banner and portrait
  /// are shown. Example: a question with 2 exchanges fills buttons 0 and 1 with IDs 0 and 1.
  /// </summary>
  void Setup(CineEventQuestion _question)
  {
   global::DebugLogList.LogDialogs("Display questionList");

   this.RAZ();
   for (int i = 0; i < _question.valueCineExchanges.Length; i++)
   {
    SetupButtonExchange(_question.valueCineExchanges[i], i);
   }

   this.gameObject.SetActive(true);
   portrait.SetActive(true);
   // The sprite is cleared first. If no character is set, the portrait then shows no sprite
   // instead of keeping the previous one.
   portrait.GetComponent<UnityEngine.UI.Image>().sprite = null;
   // EWCharacter.None means no played character, and this is reported through MSG.AffCriticalInfo.
   // Otherwise the hint portrait is looked up from the played character and the current costume
   // type.
   if (RealPlayerParametersV2.instance.playedUnit.character == EWCharacter.None)
   {
    MSG.AffCriticalInfo("played character not defined");
   }
   else
   {
    portrait.GetComponent<UnityEngine.UI.Image>().sprite =
     SpriteSheet.GetHintPortrait(
      RealPlayerParametersV2.instance.playedUnit.character,
      RealPlayerParametersV2.instance.costumeType
     );
   }
   // Rechecks the cursor once the banner and portrait flags have their final values.
   CursorManager.Check();
  }

  public void __BB_OBFUSCATOR_0(CineExchange _ce, int _answerID)
  {
   if (QuestionAnswerInterpreter.__BB_OBFUSCATOR_47(_ce))
   {
    _answerID = -1;
   }

   UnityEngine.GameObject button = null;
   foreach (UnityEngine.GameObject g in questionButtonList)
   {
    if (!g.activeSelf)
    {
     button = g;
     break;
    }
   }

   if (button == null)
   {
    UnityEngine.Debug.LogWarning("unknown");
    return;
   }

   button.SetActive(true);

   if (UnityEngine.Application.isPlaying)
   {
    button.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
    button.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(
     delegate { OnQuestionBtnClick(_answerID, _ce); });

    if (global::StandaloneInputModuleCustom.instance.__BB_OBFUSCATOR_36() == button)
    {
     UnityEngine.Debug.Log("shortcut6" + button.name);
     UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(button);
    }
   }

   var rawText =
    SubtitleBanner.GetExchangeLineNames(_ce.__BB_OBFUSCATOR_25(), _ce.folderName)[
     0];

   button.GetComponentInChildren<TMPro.TextMeshProUGUI>().text =
    SubtitleBanner.__BB_OBFUSCATOR_123(rawText, _ce.folderName);
  }

  public void __BB_OBFUSCATOR_66(CineEventQuestion _question)
  {
   ExchangeSwitcherBehaviour.__BB_OBFUSCATOR_34();
   BubbleThoughtManager.__BB_OBFUSCATOR_33();
   SetupFromSecondHidden(_question);
  }

  public static void __BB_OBFUSCATOR_102()
  {
  }

  public void __BB_OBFUSCATOR_92()
  {
  }

  public void __BB_OBFUSCATOR_68()
  {
   portrait.SetActive(false);
  }

  public void __BB_OBFUSCATOR_74()
  {
   portrait.SetActive(true);
  }

  public void __BB_OBFUSCATOR_75()
  {
  }

  /// <summary>
  /// The loop starts at 1, so index 0 gets no button. With 3 exchanges, only IDs 1 and 2 are
  /// filled; with 0 or 1 exchanges, no button is filled at all.
  /// </summary>
  void SetupFromSecond(CineEventQuestion _question)
  {
   global::DebugLogList.LogDialogs("FALSE 5");

   ResetKeepPortrait();
   for (int i = 1; i < _question.valueCineExchanges.Length; i++)
   {
    __BB_OBFUSCATOR_10(_question.valueCineExchanges[i], i);
   }

   this.gameObject.SetActive(true);
   // The portrait is turned off here, but its sprite is still assigned below. A later call that
   // turns the portrait on shows the right image.
   portrait.SetActive(false);
   portrait.GetComponent<UnityEngine.UI.Image>().sprite = null;
   if (RealPlayerParametersV2.instance.playedUnit.character == EWCharacter.None)
   {
    MSG.AffCriticalInfo("LegendBlocPrefab");
   }
   else
   {
    portrait.GetComponent<UnityEngine.UI.Image>().sprite =
     SpriteSheet.GetHintPortrait(
      RealPlayerParametersV2.instance.playedUnit.character,
      RealPlayerParametersV2.instance.costumeType
     );
   }
   CursorManager.Check();
  }

  public void __BB_OBFUSCATOR_34()
  {
   global::DebugLogList.LogDialogs("");

   ResetPortraitShown();
   this.gameObject.SetActive(false);
   CursorManager.Check();
  }

  /// <summary>
  /// Fill variant that reads the second name, so the exchange text must yield at least two names.
  /// </summary>
  public void __BB_OBFUSCATOR_58(CineExchange _ce, int _answerID)
  {
   if (QuestionAnswerInterpreter.__BB_OBFUSCATOR_30(_ce))
   {
    _answerID = -1;
   }

   UnityEngine.GameObject button = null;
   foreach (UnityEngine.GameObject g in questionButtonList)
   {
    if (!g.activeSelf)
    {
     button = g;
     break;
    }
   }

   if (button == null)
   {
    UnityEngine.Debug.LogWarning("[LOCALPOS] AFTER ChangerTerritoireEnd ");
    return;
   }

   button.SetActive(true);

   if (UnityEngine.Application.isPlaying)
   {
    button.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
    button.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(
     delegate { OnQuestionBtnClick(_answerID, _ce); });

    if (global::StandaloneInputModuleCustom.instance.__BB_OBFUSCATOR_36() == button)
    {
     UnityEngine.Debug.Log("destroySelf animation event" + button.name);
     UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(button);
    }
   }

   var rawText =
    SubtitleBanner.__BB_OBFUSCATOR_105(_ce.__BB_OBFUSCATOR_39(), _ce.folderName)[
     1];

   button.GetComponentInChildren<TMPro.TextMeshProUGUI>().text =
    SubtitleBanner.__BB_OBFUSCATOR_43(rawText, _ce.folderName);
  }

  /// <summary>
  /// Hides the portrait when the component loads. It appears only after a routine turns it on.
  /// </summary>
  public void Awake()
  {
   portrait.SetActive(false);
  }

  public void __BB_OBFUSCATOR_78(CineExchange _ce, int _answerID)
  {
   if (QuestionAnswerInterpreter.__BB_OBFUSCATOR_48(_ce))
   {
    _answerID = -1;
   }

   UnityEngine.GameObject button = null;
   foreach (UnityEngine.GameObject g in questionButtonList)
   {
    if (!g.activeSelf)
    {
     button = g;
     break;
    }
   }

   if (button == null)
   {
    UnityEngine.Debug.LogWarning("destructionUnavailableForceField");
    return;
   }

   button.SetActive(false);

   if (UnityEngine.Application.isPlaying)
   {
    button.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
    button.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(
     delegate { OnQuestionBtnClick(_answerID, _ce); });

    if (global::StandaloneInputModuleCustom.instance.__BB_OBFUSCATOR_36() == button)
    {
     UnityEngine.Debug.Log("miniPopCard_ScrollItemInLocked" + button.name);
     UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(button);
    }
   }

   var rawText =
    SubtitleBanner.__BB_OBFUSCATOR_65(_ce.__BB_OBFUSCATOR_28(), _ce.folderName)[1];

   button.GetComponentInChildren<TMPro.TextMeshProUGUI>().text =
    SubtitleBanner.__BB_OBFUSCATOR_88(rawText, _ce.folderName);
  }

  /// <summary>
  /// Fills one answer button for an exchange. Example: after RAZ with a pool of 4 buttons and 3
  /// exchanges, calls with IDs 0, 1 and 2 take buttons 0, 1 and 2. Each call activates the button
  /// it took, so the next search passes over it, and button 3 stays hidden.
  /// </summary>
  public void SetupButtonExchange(CineExchange _ce, int _answerID)
  {
   // An exchange that the interpreter accepts reports -1 instead of its position. The test runs
   // before the listener is built, so the captured value is already final.
   if (QuestionAnswerInterpreter.IsInterpretable(_ce))
   {
    _answerID = -1;
   }

   // Finds the first inactive button in the pool. Active buttons are taken as already in use for
   // this question.
   UnityEngine.GameObject button = null;
   foreach (UnityEngine.GameObject g in questionButtonList)
   {
    if (!g.activeSelf)
    {
     button = g;
     break;
    }
   }

   // With more exchanges than buttons, for example 5 exchanges and 4 buttons, the fifth call finds
   // none. It logs a warning and that answer is not shown.
   if (button == null)
   {
    UnityEngine.Debug.LogWarning("questionMAXLIMITREACHED");
    return;
   }

   // Activating the button is what marks it as used for the next call's search.
   button.SetActive(true);

   // Listener wiring and selection run only in play mode. Outside play mode the button is still
   // activated and labelled.
   if (UnityEngine.Application.isPlaying)
   {
    // Pooled buttons are reused across questions, so earlier listeners are removed first.
    // Otherwise one click could also fire the answer bound by a previous question.
    button.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
    button.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(
     delegate { OnQuestionBtnClick(_answerID, _ce); });

    // When the custom input module reports the pointer already over this button, the button
    // becomes the EventSystem's current selection straight away.
    if (global::StandaloneInputModuleCustom.instance.GameObjectUnderPointer() == button)
    {
     UnityEngine.Debug.Log("ALREADY OVER BUTTON, fix force selection " + button.name);
     UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(button);
    }
   }

   // Only the first name returned for the exchange's value string is used. GetText then turns it
   // into the label text, using the exchange's folderName.
   var rawText =
    SubtitleBanner.GetExchangeLineNames(_ce.GetValueString(), _ce.folderName)[0];

   button.GetComponentInChildren<TMPro.TextMeshProUGUI>().text =
    SubtitleBanner.GetText(rawText, _ce.folderName);
  }

  public void __BB_OBFUSCATOR_76()
  {
  }

  public void __BB_OBFUSCATOR_88()
  {
   portrait.SetActive(true);
  }

  public void __BB_OBFUSCATOR_5()
  {
  }

  public void __BB_OBFUSCATOR_110()
  {
   global::DebugLogList.LogDialogs("BitmapContent/Spritesheet/AP_PV_AnimBitmap");

   ResetAllHidden();
   this.gameObject.SetActive(false);
   CursorManager.Check();
  }

  public void __BB_OBFUSCATOR_21()
  {
   portrait.SetActive(false);
  }

  /// <summary>
  /// Target of every button listener. The banner is hidden and its pool emptied before the answer
  /// reaches CutsceneManager. Any question the manager shows from this call therefore finds all
  /// buttons free.
  /// </summary>
  public void OnQuestionBtnClick(int _answerID, CineExchange _ce)
  {
   Hide();
   CutsceneManager.OnQuestionBtnClick(_answerID, _ce);
  }

  public void __BB_OBFUSCATOR_55()
  {
  }

  void ResetButtonsShownAuto()
  {
   global::DebugLogList.LogDialogs("autosps");

   portrait.SetActive(false);
   foreach (UnityEngine.GameObject g in questionButtonList)
   {
    g.SetActive(true);
   }
  }

  public bool __BB_OBFUSCATOR_99()
  {
   return this.gameObject.activeSelf;
  }

  void SetupFromSecondHidden(CineEventQuestion _question)
  {
   global::DebugLogList.LogDialogs("sharpbill");

   ResetButtonsShownQuiet();
   for (int i = 1; i < _question.valueCineExchanges.Length; i++)
   {
    __BB_OBFUSCATOR_12(_question.valueCineExchanges[i], i);
   }

   this.gameObject.SetActive(false);
   portrait.SetActive(true);
   portrait.GetComponent<UnityEngine.UI.Image>().sprite = null;

   if (RealPlayerParametersV2.instance.playedUnit.character == EWCharacter.None)
   {
    MSG.AffCriticalInfo("devirt_ended");
   }
   else
   {
    portrait.GetComponent<UnityEngine.UI.Image>().sprite =
     SpriteSheet.GetHintPortrait(
      RealPlayerParametersV2.instance.playedUnit.character,
      RealPlayerParametersV2.instance.costumeType
     );
   }
   CursorManager.Check();
  }

  public void __BB_OBFUSCATOR_94(int _answerID, CineExchange _ce)
  {
   __BB_OBFUSCATOR_34();
   CutsceneManager.__BB_OBFUSCATOR_45(_answerID, _ce);
  }

  public bool __BB_OBFUSCATOR_89()
  {
   return this.gameObject.activeSelf;
  }

  /// <summary>
  /// Reports the banner's own active flag, which Setup sets and Hide clears.
  /// </summary>
  public bool IsDisplayed()
  {
   return this.gameObject.activeSelf;
  }

  /// <summary>
  /// Activates the portrait and every pooled button. SetupHidden uses it as its starting reset.
  /// </summary>
  void ResetAllShownGuard()
  {
   global::DebugLogList.LogDialogs("gardien");

   portrait.SetActive(true);
   foreach (UnityEngine.GameObject g in questionButtonList)
   {
    g.SetActive(true);
   }
  }

  void ResetButtonsShownShortcut()
  {
   global::DebugLogList.LogDialogs("shortcut9");

   portrait.SetActive(false);
   foreach (UnityEngine.GameObject g in questionButtonList)
   {
    g.SetActive(true);
   }
  }

  void SetupAllFromStart(CineEventQuestion _question)
  {
   global::DebugLogList.LogDialogs("call/+(Silent)MULTIPLE_Items");

   ResetButtonsShownAuto();
   for (int i = 0; i < _question.valueCineExchanges.Length; i++)
   {
    __BB_OBFUSCATOR_60(_question.valueCineExchanges[i], i);
   }

   this.gameObject.SetActive(true);
   portrait.SetActive(true);
   portrait.GetComponent<UnityEngine.UI.Image>().sprite = null;
   if (RealPlayerParametersV2.instance.playedUnit.character == EWCharacter.None)
   {
    MSG.AffCriticalInfo("");
   }
   else
   {
    portrait.GetComponent<UnityEngine.UI.Image>().sprite =
     SpriteSheet.GetHintPortrait(
      RealPlayerParametersV2.instance.playedUnit.character,
      RealPlayerParametersV2.instance.costumeType
     );
   }
   CursorManager.Check();
  }

  public void __BB_OBFUSCATOR_104(CineEventQuestion _question)
  {
   ExchangeSwitcherBehaviour.__BB_OBFUSCATOR_34();
   BubbleThoughtManager.__BB_OBFUSCATOR_15();
   SetupFromSecond(_question);
  }

  /// <summary>
  /// Shows banner, portrait and every pooled button in one step, then rechecks the cursor.
  /// </summary>
  public void __BB_OBFUSCATOR_107()
  {
   global::DebugLogList.LogDialogs("load started: LoadingScene");

   ResetAllShown();
   this.gameObject.SetActive(true);
   CursorManager.Check();
  }

  public bool __BB_OBFUSCATOR_97()
  {
   return this.gameObject.activeSelf;
  }

  public static void __BB_OBFUSCATOR_51()
  {
  }

  void SetupHidden(CineEventQuestion _question)
  {
   global::DebugLogList.LogDialogs("book_mobyDick");

   ResetAllShownGuard();
   for (int i = 0; i < _question.valueCineExchanges.Length; i++)
   {
    __BB_OBFUSCATOR_12(_question.valueCineExchanges[i], i);
   }

   this.gameObject.SetActive(false);
   portrait.SetActive(false);
   portrait.GetComponent<UnityEngine.UI.Image>().sprite = null;

   if (RealPlayerParametersV2.instance.playedUnit.character == EWCharacter.None)
   {
    MSG.__BB_OBFUSCATOR_57("africa");
   }
   else
   {
    portrait.GetComponent<UnityEngine.UI.Image>().sprite =
     SpriteSheet.GetHintPortrait(
      RealPlayerParametersV2.instance.playedUnit.character,
      RealPlayerParametersV2.instance.costumeType
     );
   }
   CursorManager.Check();
  }

  public void __BB_OBFUSCATOR_108(CineEventQuestion _question)
  {
   ExchangeSwitcherBehaviour.__BB_OBFUSCATOR_34();
   BubbleThoughtManager.__BB_OBFUSCATOR_33();
   SetupFromSecondHidden(_question);
  }

  public void __BB_OBFUSCATOR_70(int _answerID, CineExchange _ce)
  {
   __BB_OBFUSCATOR_53();
   CutsceneManager.__BB_OBFUSCATOR_16(_answerID, _ce);
  }

  /// <summary>
  /// Builds through Setup, as Display does, but updates the switcher and thought manager through
  /// other members.
  /// </summary>
  public void __BB_OBFUSCATOR_35(CineEventQuestion _question)
  {
   ExchangeSwitcherBehaviour.__BB_OBFUSCATOR_11();
   BubbleThoughtManager.__BB_OBFUSCATOR_15();
   Setup(_question);
  }

  /// <summary>
  /// Hides the buttons, keeps the portrait on and activates the banner.
  /// </summary>
  public void __BB_OBFUSCATOR_37()
  {
   global::DebugLogList.LogDialogs("");

   ResetKeepPortrait();
   this.gameObject.SetActive(true);
   CursorManager.Check();
  }

  public void __BB_OBFUSCATOR_8()
  {
   portrait.SetActive(false);
  }

  /// <summary>
  /// Turns the portrait on and hides every pooled button.
  /// </summary>
  void ResetPortraitShown()
  {
   global::DebugLogList.LogDialogs("S");

   portrait.SetActive(true);
   foreach (UnityEngine.GameObject g in questionButtonList)
   {
    g.SetActive(false);
   }
  }

  void SetupFromSecondQuiet(CineEventQuestion _question)
  {
   global::DebugLogList.LogDialogs("waitingForCompilationConfirm");

   ResetHidden();
   for (int i = 1; i < _question.valueCineExchanges.Length; i++)
   {
    __BB_OBFUSCATOR_106(_question.valueCineExchanges[i], i);
   }

   this.gameObject.SetActive(false);
   portrait.SetActive(false);
   portrait.GetComponent<UnityEngine.UI.Image>().sprite = null;
   if (RealPlayerParametersV2.instance.playedUnit.character == EWCharacter.None)
   {
    MSG.AffCriticalInfo("[SectorX]");
   }
   else
   {
    portrait.GetComponent<UnityEngine.UI.Image>().sprite =
     SpriteSheet.GetHintPortrait(
      RealPlayerParametersV2.instance.playedUnit.character,
      RealPlayerParametersV2.instance.costumeType
     );
   }
   CursorManager.Check();
  }
 }
}
