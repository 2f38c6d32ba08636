/*
 * Swaps between two child objects instead of toggling one. A true condition activates container
 * and deactivates containerB, and false does the reverse. Awake sets the initial pair from
 * hideOnStart. If either object is missing, Awake returns before registering, so that instance
 * never joins the shared list.
 */
using UnityEngine;
using IFSCL.RealWorld.Inventory;
using JetBrains.Annotations;
using IFSCL;

namespace IFSCL.RealWorld {
public sealed class ConditionalDisplayableSwap : ConditionalDisplayableBase
{
    public GameObject containerB;

    public override void Awake()
    {
        if (container == null || containerB == null) {
            MSG.AffCriticalInfo("couldn't find container or containerB of ] " + name);
            return;
        }
        base.Awake();
        // With hideOnStart true, container A starts active and B starts inactive, the same pair a
        // true condition produces.
        container.SetActive(hideOnStart);
        containerB.SetActive(!hideOnStart);
    }

    protected override void SetNameAuto()
    {
        if (title != "")
        {
            name = "CDPB_" + title;
        }
    }

    public override string GetHideName()
    {
        return "SwapB On Start";
    }

    [UsedImplicitly]
    bool HasNoContainerB()
    {
        return containerB == null;
    }

    public override string GetDisplayName()
    {
        return "DisplayA Condition";
    }

    public void AddContainerB()
    {
        var obj = new GameObject("containerB");
        obj.transform.SetParent(transform);
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        this.containerB = obj;
    }

    void ShowA()
    {
        // Any StepContainer above this object, searching inactive ones too, gets Show(false)
        // before the pair is swapped.
        if (GetComponentInParent<StepContainer>(true) != null)
        {
            GetComponentInParent<StepContainer>(true).Show(false);
        }
        SetObjectActive(true);
    }

    void ShowB()
    {
        if (GetComponentInParent<StepContainer>(true) != null)
        {
            GetComponentInParent<StepContainer>(true).Show(false);
        }
        SetObjectActive(false);
    }

    public override void SetObjectActive(bool onOff)
    {
        container.SetActive(onOff);
        // The two objects are always set to opposite states.
        containerB.SetActive(!onOff);
    }

    
}
}
