/*
 * Shows or hides scene content according to one selected game condition. Each instance adds itself
 * to the shared static list in Awake. Once GameScene.initEnd is true, a coroutine re-evaluates the
 * condition every second while the component stays enabled. The static UpdateAll and
 * OnPlayerCostumeChanged methods force an immediate re-evaluation. DoCheck turns the condition
 * into a boolean and passes it to SetObjectActive, which does nothing in this class and is
 * overridden by subclasses to act on the result. Editor-side helpers rename the object and find or
 * create a "container" child.
 */
using IFSCL;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using JetBrains.Annotations;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IFSCL.RealWorld {
public abstract class ConditionalDisplayableBase : MonoBehaviour
{
    /// <summary>
    /// Shared registry read by UpdateAll and OnPlayerCostumeChanged. Awake prunes destroyed entries
    /// from it, and RAZ_FromRestart empties it.
    /// </summary>
    public static List<ConditionalDisplayableBase> liste = new List<ConditionalDisplayableBase>();

    public bool hideOnStart = true;
    public GameObject container;

    /// <summary>
    /// Chooses the DoCheck branch. Only the branch that matches reads item, storyConstant, intValue
    /// or costumeValue. intValue serves both as the expected story constant value and as the
    /// argument passed to Elevator3D.Instance.IsAt.
    /// </summary>
    public ConditionType displayCondition;
    public InventoryItem item;
    public StoryConstantType storyConstant;
    public int intValue;

    public CostumeType costumeValue = CostumeType.NONE;
    public string title = "";

    public void OnValidate()
    {
        // A null scene name means the object is not part of a loaded scene, so validation leaves
        // it untouched.
        if (gameObject.scene.name == null)
        {
            return;
        }

        if (container == null)
        {
            Debug.Log("search");
            // GetComponentsInChildren returns this object's own Transform at index 0, so index 1
            // is the first descendant. That descendant is adopted only when it is named exactly
            // "container".
            if (gameObject.GetComponentsInChildren<Transform>(true).Length > 1) {
                if (gameObject.GetComponentsInChildren<Transform>(true)[1].name == "container") {
                    container = gameObject.GetComponentsInChildren<Transform>(true)[1].gameObject;
                }

                Debug.Log("found of name " + gameObject.GetComponentsInChildren<Transform>(true)[1].name);
            }
        }

        SetNameAuto();
    }

    public virtual string GetDisplayName() {
        return "Display Condition";
    }

    public virtual string GetHideName() {
        return "Hide On Start";
    }

    public virtual void SetObjectActive(bool onOff)
    {
    }

    protected virtual void SetNameAuto() {
        // An empty title leaves the name unchanged; otherwise a title of "Door" gives the name
        // "CDP_Door".
        if (title != "") {
            name = "CDP_" + title;
        }
    }

    public virtual void Awake()
    {

        liste.Add(this);
        // Unity's bool conversion is false for destroyed objects, so each new registration also
        // removes entries whose objects were destroyed.
        liste.RemoveAll(x => !x);
    }

    public static void RAZ_FromRestart() {
        liste.Clear();
    }

    [UsedImplicitly]
    public bool MustBeActiveBeforeBuildingScene() {
        // False only for an inactive object in edit mode whose hideOnStart is off.
        return gameObject.activeSelf || Application.isPlaying || hideOnStart;
    }

    [UsedImplicitly]
    public bool CheckContainerBeItself(GameObject _container) {
        // Using the object itself as the container is refused unless it has an InteractiveElement
        // with event type evTakeItemTPS. Any other container passes.
        if (_container == gameObject) {

            if (GetComponent<InteractiveElement>() == null || GetComponent<InteractiveElement>().interactiveEventType != InteractiveEventType.evTakeItemTPS) { return false; }
        }

        return true;
    }

    void Start()
    {
        this.StartCoroutine(SlowCheck());
    }

    public static void UpdateAll() {
        foreach (ConditionalDisplayableBase item in liste.Where(c => c != null))
        {
            item.DoQuickCheck();
        }
    }

    void OnEnable()
    {
        this.StopCoroutine(SlowCheck());
        // SlowCheck exits once enabled is false, so re-enabling the component needs a fresh run of
        // the coroutine.
        this.StartCoroutine(SlowCheck());
    }


    [UsedImplicitly]
    bool IsInterruptorNumEqualsCondition() {
        if (displayCondition == ConditionType.INTERRUPTOR_NUM_COMPARE) {
            return true;
        }

        return false;
    }

    [UsedImplicitly]
    bool IsItemCondition()
    {
        ConditionType t = displayCondition;
        if (t == ConditionType.ITEM_POSSESSED || t == ConditionType.ITEM_NOTPOSSESED)
        {
            return true;
        }

        return false;
    }

    public void AddContainer()
    {
        var obj = new GameObject("container");
        obj.transform.SetParent(transform);
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        this.container = obj;
    }

    public void DoQuickCheck() {
        DoCheck();
    }

    IEnumerator SlowCheck() {
        // Polls once per second until the scene finishes initialising, so story constants,
        // inventory and the player are not read any earlier.
        while (!GameScene.initEnd)
        {
            yield return new WaitForSeconds(1f);
        }

        while (enabled) {
            DoCheck();
            yield return new WaitForSeconds(1f);
        }
    }

    void DoCheck() {
        switch (displayCondition)
        {
            // ISEDITOR_ORBETA always hides. Conditions with no case fall to default and leave the
            // current state unchanged.
            case ConditionType.ISEDITOR_ORBETA:
                SetObjectActive(false);
                break;
            case ConditionType.STORY_CONSTANT_ISTRUE:
                // Story constants are compared as numbers. ISTRUE needs exactly 1 and ISFALSE
                // exactly 0, so a runtime value of 2 satisfies neither.
                SetObjectActive(StoryConstantREF.GetByEnum(storyConstant).GetRuntimeValue() == 1);
                break;
            case ConditionType.STORY_CONSTANT_ISFALSE:
                SetObjectActive(StoryConstantREF.GetByEnum(storyConstant).GetRuntimeValue() == 0);
                break;
            case ConditionType.STORY_CONSTANT_EQUALSVALUE:
                SetObjectActive(StoryConstantREF.GetByEnum(storyConstant).GetRuntimeValue() == intValue);
                break;
            case ConditionType.ITEM_POSSESSED:
                SetObjectActive(InventoryManager.IsItemInstancePossessed(item));
                break;
            case ConditionType.ITEM_NOTPOSSESED:
                SetObjectActive(!InventoryManager.IsItemInstancePossessed(item));
                break;

            case ConditionType.COSTUME_EQUIPPED:
                SetObjectActive(RealPlayer.instance.costumeType == costumeValue);
                break;

            case ConditionType.COSTUME_NOT_EQUIPPED:
                SetObjectActive(RealPlayer.instance.costumeType != costumeValue);
                break;

            case ConditionType.ELEVATOR_OPEN_AT:
                // Shown only while the elevator is at intValue and fully open. The NOTOPEN cases
                // below are the exact negation: not at intValue, or not open.
                SetObjectActive(Elevator3D.Instance.IsAt(intValue) && Elevator3D.Instance.IsOpened());
                break;
            case ConditionType.ELEVATOR_OPEN_OR_ALMOST_AT:
                SetObjectActive(Elevator3D.Instance.IsAt(intValue) && Elevator3D.Instance.IsOpenedOrAlmost());
                break;

            case ConditionType.ELEVATOR_NOTOPEN_AT:
                SetObjectActive((Elevator3D.Instance.IsAt(intValue) == false) || (Elevator3D.Instance.IsOpened() == false));
                break;

            case ConditionType.ELEVATOR_NOTOPEN_OR_ALMOST_AT:
                SetObjectActive((Elevator3D.Instance.IsAt(intValue) == false) || Elevator3D.Instance.IsOpenedOrAlmost() == false);
                break;

            default:
                break;
        }
    }

    [UsedImplicitly]
    bool HasNoContainer() {
        return container == null;
    }

    public static void OnPlayerCostumeChanged()
    {
        // Only instances with a costume condition are refreshed, so a costume change does not
        // re-run every other condition.
        foreach (ConditionalDisplayableBase item in liste.Where(c => c != null && (c.displayCondition == ConditionType.COSTUME_EQUIPPED || c.displayCondition == ConditionType.COSTUME_NOT_EQUIPPED)))
        {
            item.DoQuickCheck();
        }
    }


}
}
