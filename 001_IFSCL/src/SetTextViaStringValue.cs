/*
 * Shows a named StringValue's text on a TextMeshPro component, and keeps live instances in one
 * static list so a changed StringValue can push its text to every component bound to it. Awake
 * adds the instance to the list, then OnEnable and Start each load the text. The static Notify
 * methods and OnStringValueUpdated pick the listed instances whose field matches the given
 * StringValue and reload them through one of the LoadText variants. Each variant reads the text
 * back by looking up the field's name through StringValue.Get, and shows its own placeholder when
 * the field is null. The rename methods and OnValidate prefix the GameObject's name when the bound
 * StringValue's name holds a given substring.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using System.Linq;
using UnityEngine.UI;

/// <summary>
/// ExecuteInEditMode makes Awake, OnEnable and Start run in the editor too, so the list fills and
/// the text refreshes without entering Play mode.
/// </summary>
[ExecuteInEditMode]
public class SetTextViaStringValue : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by all instances and outlives any one scene. Awake and the Register
    /// methods add entries with no duplicate check, and only the clear methods remove them. An
    /// instance added twice is reloaded twice per notification.
    /// </summary>
    private static List<SetTextViaStringValue> liste = new List<SetTextViaStringValue>();

    /// <summary>
    /// The binding key: notifications match on this reference, while loads look up the text by its
    /// name.
    /// </summary>
    public StringValue stringValue;

    /// <summary>
    /// Reloads through LoadText each listed instance whose field equals STV under ==. Instances
    /// missing from the list, such as ones cleared after their Awake, are skipped. If STV is null,
    /// instances with a null field match, and reading STV.value then throws a
    /// NullReferenceException.
    /// </summary>
    public static void OnStringValueUpdated(StringValue STV)
    {
        foreach (SetTextViaStringValue st in liste.Where(st => st.stringValue == STV))
        {
            // Copies the incoming value onto the bound field before reloading, although the text
            // shown is read back through StringValue.Get by name.
            st.stringValue.value = STV.value;
            st.LoadText();
        }
    }

    public void LoadTextDotted()
    {
        if (stringValue != null)
        {
            Debug.Log("_HDRColor" + stringValue.name + "0123456789+-.eE" + StringValue.Get(stringValue.name).value);
        }
        // A null field shows a fixed row of dots plus a newline instead of doing a lookup.
        GetComponent<TextMeshPro>().text = stringValue != null ? StringValue.Get(stringValue.name).value : "............................................................\n";
    }

    public void RefreshKnock1()
    {
        LoadTextKnock();
    }

    public void LoadTextDescr()
    {
        if (stringValue != null)
        {
            Debug.Log("no enough energy on recreating seaVehicle, there's an issue in save data loading" + stringValue.name + "lgPerdu" + StringValue.Get(stringValue.name).value);
        }
        GetComponent<TextMeshPro>().text = stringValue != null ? StringValue.Get(stringValue.name).value : "DESCR";
    }

    /// <summary>
    /// Does what Awake does, so calling it after Awake puts this instance in the list a second
    /// time.
    /// </summary>
    public void Register1()
    {
        liste.Add(this);
    }

    public void RefreshDoc1()
    {
        LoadTextDoc();
    }

    public void RefreshDoc2()
    {
        LoadTextDoc();
    }

    public void LoadTextDiff()
    {
        if (stringValue != null)
        {
            Debug.Log("_EmissionMap" + stringValue.name + "tour" + StringValue.Get(stringValue.name).value);
        }
        GetComponent<TextMeshPro>().text = stringValue != null ? StringValue.Get(stringValue.name).value : "diffvirt";
    }

    public void Register2()
    {
        liste.Add(this);
    }

    /// <summary>
    /// Takes the text from StringValue.Get(name) rather than from stringValue.value, so what shows
    /// depends on what Get returns for that name. Get is called twice: once for the log and once
    /// for the text.
    /// </summary>
    public void LoadText()
    {
        if (stringValue != null)
        {
            Debug.Log("StringValue (" + stringValue.name + ") LOAD TEXT: " + StringValue.Get(stringValue.name).value);
        }
        // Needs a TextMeshPro on this GameObject; without one, GetComponent gives null and setting
        // text throws. A null field shows the placeholder.
        GetComponent<TextMeshPro>().text = stringValue != null ? StringValue.Get(stringValue.name).value : "not found";
    }

    public void RefreshDiff1()
    {
        LoadTextDiff();
    }

    /// <summary>
    /// After any clear, instances that have already run Awake get no notifications until a Register
    /// method adds them back.
    /// </summary>
    public static void ClearAll1()
    {
        liste.Clear();
    }

    public void RefreshDescr1()
    {
        LoadTextDescr();
    }

    public static void NotifyKnock1(StringValue STV)
    {
        foreach (SetTextViaStringValue st in liste.Where(st => st.stringValue == STV))
        {
            st.stringValue.value = STV.value;
            st.LoadTextKnock();
        }
    }

    /// <summary>
    /// Same matching as OnStringValueUpdated, but reloads through LoadTextMenu.
    /// </summary>
    public static void NotifyMenu1(StringValue STV)
    {
        foreach (SetTextViaStringValue st in liste.Where(st => st.stringValue == STV))
        {
            st.stringValue.value = STV.value;
            st.LoadTextMenu();
        }
    }

    public void LoadTextKnock()
    {
        if (stringValue != null)
        {
            Debug.Log("stateProtected" + stringValue.name + "exe" + StringValue.Get(stringValue.name).value);
        }
        GetComponent<TextMeshPro>().text = stringValue != null ? StringValue.Get(stringValue.name).value : "DESTINATION_KNOCK";
    }

    public static void NotifyKnock2(StringValue STV)
    {
        foreach (SetTextViaStringValue st in liste.Where(st => st.stringValue == STV))
        {
            st.stringValue.value = STV.value;
            st.LoadTextKnock();
        }
    }

    public void RefreshDescr2()
    {
        LoadTextDescr();
    }

    /// <summary>
    /// Assigning name renames the whole GameObject. For example, a StringValue named "SET FILE 3"
    /// gives "locChoiceSET FILE 3". Contains is case-sensitive, so "set file 3" is left alone.
    /// </summary>
    public void RenameForSetFile()
    {
        if (stringValue != null && stringValue.name.Contains("SET FILE "))
        {
            name = "locChoice" + stringValue.name;
        }
    }

    public static void ClearAll2()
    {
        liste.Clear();
    }

    public static void NotifyKnock3(StringValue STV)
    {
        foreach (SetTextViaStringValue st in liste.Where(st => st.stringValue == STV))
        {
            st.stringValue.value = STV.value;
            st.LoadTextKnock();
        }
    }

    public void ReloadText1()
    {
        LoadText();
    }

    public void RefreshDotted1()
    {
        LoadTextDotted();
    }

    public void RefreshMenu()
    {
        LoadTextMenu();
    }

    public static void ClearAll3()
    {
        liste.Clear();
    }

    public void RenameForDestroyed()
    {
        if (stringValue != null && stringValue.name.Contains("beingDestroyed"))
        {
            name = "<mark=#4683BC20><color=#82AFD9>" + stringValue.name;
        }
    }

    /// <summary>
    /// Runs after Awake has registered this instance, so the text is set each time the object is
    /// enabled. Start loads it once more before the first frame.
    /// </summary>
    public void OnEnable()
    {
        LoadText();
    }

    public void RefreshDiff2()
    {
        LoadTextDiff();
    }

    /// <summary>
    /// Matches like the other Notify methods but reloads through LoadTextNav; each Notify variant
    /// differs only in which loader it calls.
    /// </summary>
    public static void NotifyNav(StringValue STV)
    {
        foreach (SetTextViaStringValue st in liste.Where(st => st.stringValue == STV))
        {
            st.stringValue.value = STV.value;
            st.LoadTextNav();
        }
    }

    public void Register3()
    {
        liste.Add(this);
    }

    public static void NotifyDotted1(StringValue STV)
    {
        foreach (SetTextViaStringValue st in liste.Where(st => st.stringValue == STV))
        {
            st.stringValue.value = STV.value;
            st.LoadTextDotted();
        }
    }

    /// <summary>
    /// Loads a second time after OnEnable, picking up any value StringValue.Get returns by now.
    /// </summary>
    public void Start()
    {
        LoadText();
    }

    public void Register4()
    {
        liste.Add(this);
    }

    public void RefreshDiff3()
    {
        LoadTextDiff();
    }

    public static void NotifyMenu2(StringValue STV)
    {
        foreach (SetTextViaStringValue st in liste.Where(st => st.stringValue == STV))
        {
            st.stringValue.value = STV.value;
            st.LoadTextMenu();
        }
    }

    public static void NotifyDiff(StringValue STV)
    {
        foreach (SetTextViaStringValue st in liste.Where(st => st.stringValue == STV))
        {
            st.stringValue.value = STV.value;
            st.LoadTextDiff();
        }
    }

    public void RefreshDoc3()
    {
        LoadTextDoc();
    }

    /// <summary>
    /// Renaming prefixes the existing StringValue name and does not touch the text or the list.
    /// </summary>
    public void RenameForIdle()
    {
        if (stringValue != null && stringValue.name.Contains("crbBARRE_idle"))
        {
            name = "ZoomedMode" + stringValue.name;
        }
    }

    public void RenameForGarage()
    {
        if (stringValue != null && stringValue.name.Contains("skidgarage"))
        {
            name = "Sequences/HolovisSequence" + stringValue.name;
        }
    }

    public void RefreshKnock2()
    {
        LoadTextKnock();
    }

    public static void ClearAll4()
    {
        liste.Clear();
    }

    public static void NotifyMenu3(StringValue STV)
    {
        foreach (SetTextViaStringValue st in liste.Where(st => st.stringValue == STV))
        {
            st.stringValue.value = STV.value;
            st.LoadTextMenu();
        }
    }

    public static void NotifyDotted2(StringValue STV)
    {
        foreach (SetTextViaStringValue st in liste.Where(st => st.stringValue == STV))
        {
            st.stringValue.value = STV.value;
            st.LoadTextDotted();
        }
    }

    public static void ClearAll5()
    {
        liste.Clear();
    }

    /// <summary>
    /// Same lookup as LoadText, differing only in the log wording and the placeholder.
    /// </summary>
    public void LoadTextMenu()
    {
        if (stringValue != null)
        {
            Debug.Log("MenuButton/ButtonItem: SetText for " + stringValue.name + "_BaseColor" + StringValue.Get(stringValue.name).value);
        }
        GetComponent<TextMeshPro>().text = stringValue != null ? StringValue.Get(stringValue.name).value : "0123";
    }

    public void Register5()
    {
        liste.Add(this);
    }

    public static void NotifyMenu4(StringValue STV)
    {
        foreach (SetTextViaStringValue st in liste.Where(st => st.stringValue == STV))
        {
            st.stringValue.value = STV.value;
            st.LoadTextMenu();
        }
    }

    public void Register6()
    {
        liste.Add(this);
    }

    /// <summary>
    /// Registers before OnEnable and Start load the text. Because of ExecuteInEditMode this also
    /// runs while editing, so editor objects join the list.
    /// </summary>
    public void Awake()
    {
        liste.Add(this);
    }

    public static void NotifyDotted3(StringValue STV)
    {
        foreach (SetTextViaStringValue st in liste.Where(st => st.stringValue == STV))
        {
            st.stringValue.value = STV.value;
            st.LoadTextDotted();
        }
    }

    public static void NotifyDotted4(StringValue STV)
    {
        foreach (SetTextViaStringValue st in liste.Where(st => st.stringValue == STV))
        {
            st.stringValue.value = STV.value;
            st.LoadTextDotted();
        }
    }

    public void ReloadText2()
    {
        LoadText();
    }

    public void RenameForDatabase()
    {
        if (stringValue != null && stringValue.name.Contains("DatabaseCH/"))
        {
            name = "anomalieCALLED " + stringValue.name;
        }
    }

    public static void ClearAll6()
    {
        liste.Clear();
    }

    public static void NotifyDescr(StringValue STV)
    {
        foreach (SetTextViaStringValue st in liste.Where(st => st.stringValue == STV))
        {
            st.stringValue.value = STV.value;
            st.LoadTextDescr();
        }
    }

    /// <summary>
    /// Matches only names holding the closing color tag followed by a newline character.
    /// </summary>
    public void RenameForColorTag()
    {
        if (stringValue != null && stringValue.name.Contains("</color>\n"))
        {
            name = "scanJaugeAnim" + stringValue.name;
        }
    }

    public void RefreshNav()
    {
        LoadTextNav();
    }

    public void RefreshDotted2()
    {
        LoadTextDotted();
    }

    public void ReloadText3()
    {
        LoadText();
    }

    /// <summary>
    /// Empties the shared list like the numbered clear methods; components keep their current text.
    /// </summary>
    public static void RAZ_ALL()
    {
        liste.Clear();
    }

    /// <summary>
    /// Unity calls this in the editor when the component loads or an inspector value changes, so
    /// the rename follows edits to the field. It does not reload the text.
    /// </summary>
    public void OnValidate()
    {
        if (stringValue != null && stringValue.name.Contains("codeGlyph"))
        {
            name = "pageTXT_" + stringValue.name;
        }
    }

    public void Register7()
    {
        liste.Add(this);
    }

    public void LoadTextNav()
    {
        if (stringValue != null)
        {
            Debug.Log("sps_jeremieFiles_odd" + stringValue.name + "" + StringValue.Get(stringValue.name).value);
        }
        GetComponent<TextMeshPro>().text = stringValue != null ? StringValue.Get(stringValue.name).value : "navskidP";
    }

    public static void ClearAll7()
    {
        liste.Clear();
    }

    public void RefreshDoc4()
    {
        LoadTextDoc();
    }

    public static void ClearAll8()
    {
        liste.Clear();
    }

    public void Register8()
    {
        liste.Add(this);
    }

    /// <summary>
    /// Same lookup and fallback pattern as the other loaders, with its own placeholder when the
    /// field is null.
    /// </summary>
    public void LoadTextDoc()
    {
        if (stringValue != null)
        {
            Debug.Log("a" + stringValue.name + "currentBattleGuide is NULL" + StringValue.Get(stringValue.name).value);
        }
        GetComponent<TextMeshPro>().text = stringValue != null ? StringValue.Get(stringValue.name).value : "https://docs.google.com/document/d/DOCUMENT_ID/";
    }

    /// <summary>
    /// A further copy of the Register methods; repeated calls keep adding this instance.
    /// </summary>
    public void Register9()
    {
        liste.Add(this);
    }
}
