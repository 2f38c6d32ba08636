/*
 * Types out up to two caption lines, each a translated text or a story date string, one character
 * at a time as a frame value advances, with an underscore cursor after each line's last shown
 * character. Start fills both lines and places the cursors. Each UpdateFromTimeline turns
 * currentFrame into a visible count, clamps it to each cached line length and moves the cursors.
 * An empty fullTxtLine1 makes the next update refill both lines.
 */
using UnityEngine;
using UnityEngine.Serialization;
using JetBrains.Annotations;
using TMPro;

namespace IFSCL.Cutscenes
{
  public class CutsceneSynthe : MonoBehaviour
  {
    public StoryDateREF dateRef;
    [FormerlySerializedAs("date_displayYearOnly")] public bool dateDisplayYearOnly;
    public TranslateText directTranslation;
    [FormerlySerializedAs("TXT")] public TextMeshProUGUI txt;
    public StoryDateREF dateRef2;
    [FormerlySerializedAs("date2_displayYearOnly")] public bool date2DisplayYearOnly;
    public TranslateText directTranslation2;
    [FormerlySerializedAs("TXT2")] public TextMeshProUGUI txt2;
    public Coroutine CcFill;
    public CanvasGroup canvasGroup;
    public float currentFrame;
    public RectTransform underscore;
    public RectTransform underscore2;
    public float waitBetweenLetters = 0.05f;
    /// <summary>
    /// Cached line text; only its length is read, as the upper bound for revealed characters.
    /// </summary>
    public string fullTxtLine1 = "";
    public string fullTxtLine2 = "";
    /// <summary>
    /// Characters revealed per unit of currentFrame; startDelay is subtracted after this scaling,
    /// so it counts in characters.
    /// </summary>
    public float frameRevealSpeed = 15;
    public int startDelay = 10;

    /// <summary>
    /// Which date the caption shows instead of dateRef's; set by the synthe track's mixer.
    /// </summary>
    public SyntheDateReplacer dateReplacer;

    /// <summary>
    /// Shows the caption (its canvas group fully opaque); the synthe track's mixer calls it while
    /// a clip plays, and Hide when none does.
    /// </summary>
    public void Show()
    {
        if (canvasGroup) canvasGroup.alpha = 1f;
    }

    public void Hide()
    {
        if (canvasGroup) canvasGroup.alpha = 0f;
    }

    public void UpdateFromTimeline()
    {
      if (fullTxtLine1 == "") UpdateTxtContent();
      // Example: currentFrame 2 gives 2*15-10 = 20 characters; at or below about 0.67 the result
      // is zero or negative and nothing shows.
      int charaToShow = (int) (currentFrame * frameRevealSpeed) - startDelay;

      SetMaxVisibleCharaByFrame(txt, fullTxtLine1, charaToShow);
      SetMaxVisibleCharaByFrame(txt2, fullTxtLine2, charaToShow);
    }

    public void UpdateTxtContent()
    {
      if (directTranslation.content != "") directTranslation.DoUpdate();
      else if (dateRef != null) txt.text = dateDisplayYearOnly ? dateRef.GetDateLongString_OnlyYear() : dateRef.GetDateLongString_NoDay();
      // Lets up to 100 characters show until the next reveal step sets the real count.
      txt.maxVisibleCharacters = 100;
      fullTxtLine1 = GetText_Line1();

      //Update Line 2
      if (directTranslation2.content != "") directTranslation2.DoUpdate();
      else if (dateRef2 != null) txt2.text = date2DisplayYearOnly ? dateRef2.GetDateLongString_OnlyYear() : dateRef2.GetDateLongString_NoDay();
      txt2.maxVisibleCharacters = 100;
      fullTxtLine2 = GetText_Line2();
    }

    /// <summary>
    /// Picks the same source as UpdateTxtContent: the translation when its content is set, else the
    /// date, else empty.
    /// </summary>
    private string GetText_Line1()
    {
      if (directTranslation.content != "") return directTranslation.GetText();
      else if (dateRef != null)
      {
        if (!dateDisplayYearOnly) return dateRef.GetDateLongString_NoDay();
        return dateRef.GetDateLongString_OnlyYear();
      }
      return "";
    }

    private string GetText_Line2()
    {
      if (directTranslation2.content != "") return directTranslation2.GetText();
      else if (dateRef2 != null)
      {
        if (!date2DisplayYearOnly) return dateRef2.GetDateLongString_NoDay();
        return dateRef2.GetDateLongString_OnlyYear();
      }
      return "";
    }

    public void Start()
    {
      txt.maxVisibleCharacters = 0;
      txt2.maxVisibleCharacters = 0;
      UpdateTxtContent();
      UpdateUnderscores();
    }

    public void UpdateUnderscores()
    {
      // The outer catch drops failures of the fallbacks too, such as a line with no character
      // info, leaving the cursors where they were.
      try
      {
        // With no visible characters the index is -1 and throws, so the catch puts the cursor at
        // the text's left x and the first character's bottom y.
        try
        {
          TMP_CharacterInfo charInfo = txt.textInfo.characterInfo[txt.maxVisibleCharacters - 1];
          if (underscore != null) underscore.anchoredPosition = charInfo.bottomRight;
        }
        catch
        {
          TMP_CharacterInfo charInfo = txt.textInfo.characterInfo[0];
          if (underscore != null) underscore.anchoredPosition = new Vector2(txt.rectTransform.anchoredPosition.x, charInfo.bottomRight.y);
        }

        try
        {
          TMP_CharacterInfo charInfo = txt2.textInfo.characterInfo[txt2.maxVisibleCharacters - 1];
          if (underscore2 != null) underscore2.anchoredPosition = charInfo.bottomRight;
        }
        catch
        {
          TMP_CharacterInfo charInfo = txt2.textInfo.characterInfo[0];
          if (underscore2 != null) underscore2.anchoredPosition = new Vector2(txt2.rectTransform.anchoredPosition.x, charInfo.bottomRight.y);
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// frame is the character count from UpdateFromTimeline; a count of 20 on a 12-character line
    /// shows 12, and a count of -3 shows 0.
    /// </summary>
    private void SetMaxVisibleCharaByFrame([NotNull] TMP_Text txtField, string fullTxt, int frame)
    {
      if (frame <= 0) txtField.maxVisibleCharacters = 0;
      else txtField.maxVisibleCharacters = frame <= fullTxt.Length ? frame : fullTxt.Length;
      // Moves both cursors, so one UpdateFromTimeline repositions them twice.
      UpdateUnderscores();
    }
  }
}
