/*
 * Holds one story date as year, month and day plus an identifier, as a Unity asset. The static
 * loader fetches every Addressables asset labelled "storyDate" into the shared `liste` array,
 * which `GetByUUID` then searches, so lookups find nothing until `Task_LOAD` has finished. The
 * instance methods format the stored date as a record name or as localized text, using a culture
 * chosen from `VarG.langage`.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace IFSCL
{
  [Serializable]
  [CreateAssetMenu(fileName = "StoryDateREF", menuName = "Evdevo/StoryDateREF")]
  public class StoryDateREF : ScriptableObject
  {
    /// <summary>
    /// Index 0 is the year, 1 the month (1–12) and 2 the day; `GetDate` throws if they do not form
    /// a real calendar date.
    /// </summary>
    public int[] date = new int[3];
    public string UUID = "";
    private static UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<StoryDateREF>> handle;
    public static StoryDateREF[] liste = new StoryDateREF[0];

    public static async Task Task_LOAD(UnityAction callback)
    {
      if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
        DirectEditorLoading.Log("Task_LOAD - List StoryDateREF");
      // Any earlier load is released first, so a reload does not keep the previous asset set held.
      if (StoryDateREF.handle.IsValid())
        Addressables.Release<IList<StoryDateREF>>(StoryDateREF.handle);
      StoryDateREF.handle = Addressables.LoadAssetsAsync<StoryDateREF>("storyDate", null);
      // Polls roughly every millisecond instead of awaiting the handle's task.
      while (!StoryDateREF.handle.IsDone)
        await Task.Delay(1);
      if (StoryDateREF.handle.Status == AsyncOperationStatus.Succeeded)
      {
        StoryDateREF.liste = StoryDateREF.handle.Result.ToArray<StoryDateREF>();
        DirectEditorLoading.Log("Task_LOAD - StoryDateREF COMPLETE: " + StoryDateREF.liste.Length.ToString());
        callback?.Invoke();
        await Task.Yield();
      }
      else
      {
        Debug.LogError("StoryDateREF assets failed to load.");
        // The callback runs on failure as well, so callers cannot tell from the callback alone
        // whether loading succeeded.
        callback?.Invoke();
        await Task.Yield();
      }
    }

    public string GetNom()
    {
      // For example, {2004, 3, 7} gives "rec_2004_03_07".
      return string.Format("rec_{0:0000}_{1:00}_{2:00}", this.date[0], this.date[1], this.date[2]);
    }

    public int GetYear() => this.date[0];

    public int GetMonth() => this.date[1];

    public int GetDay() => this.date[2];

    public DateTime GetDate() => new DateTime(this.date[0], this.date[1], this.date[2]);

    public string GetFirstThreeLetters()
    {
      // `MonthNames` is zero-based, hence month minus one; month 3 under fr-FR gives "mars", which
      // becomes "MAR".
      Debug.Log(this.GetMonthName(this.date[1] - 1).Substring(0, 3).ToUpper());
      return this.GetMonthName(this.date[1] - 1).Substring(0, 3).ToUpper();
    }

    public string GetDateLongString_NoDay()
    {
      // Changes the culture of the whole calling thread, and the change stays after this method
      // returns.
      System.Threading.Thread.CurrentThread.CurrentCulture = this.GetCulture();
      // Strips the weekday name and then leading commas and spaces, e.g. "Sunday, March 7, 2004"
      // becomes "March 7, 2004".
      return this.GetDate().ToLongDateString().Replace(this.GetCulture().DateTimeFormat.GetDayName(this.GetDate().DayOfWeek), "").TrimStart(", ".ToCharArray());
    }

    public string GetDateLongString_OnlyYear() => this.GetDate().Year.ToString();

    private string GetMonthName(int _monthID)
    {
      return this.GetCulture().DateTimeFormat.MonthNames[_monthID];
    }

    public CultureInfo GetCulture()
    {
      // Any language code not listed below falls back to US English.
      string name = "en-US";
      switch (VarG.langage)
      {
        case "es":
          name = "es";
          break;
        case "fr":
          name = "fr-FR";
          break;
        case "it":
          name = "it";
          break;
        case "pl":
          name = "pl";
          break;
        case "pt":
          name = "pt";
          break;
      }
      return CultureInfo.CreateSpecificCulture(name);
    }

    public static StoryDateREF GetByUUID(string _uuid)
    {
      // An empty UUID returns null without logging a warning.
      if (_uuid != "")
      {
        foreach (StoryDateREF storyDate in StoryDateREF.liste)
        {
          if (storyDate.UUID == _uuid)
            return storyDate;
        }
        Debug.LogWarning("storyDate of UUID " + _uuid + " not found");
      }
      return null;
    }

    public void OnValidate()
    {
      // An existing UUID is kept, so only assets without one receive a generated value.
      if (!(this.UUID == ""))
        return;
      this.UUID = LanvoVo.TargetMarker.GenerateUUID();
    }
  }
}
