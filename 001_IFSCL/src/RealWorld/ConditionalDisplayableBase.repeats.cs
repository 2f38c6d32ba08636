/*
 * Reports whether displayCondition is one of the three story-constant condition types; every other
 * condition type gives false.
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
    /// UsedImplicitly tells JetBrains code analysis that this private method is reached without a
    /// direct call, so it is not reported as unused.
    /// </summary>
    [UsedImplicitly]
    bool IsStoryConstant() {
        ConditionType t = displayCondition;
        if (t == ConditionType.STORY_CONSTANT_EQUALSVALUE || t == ConditionType.STORY_CONSTANT_ISTRUE || t == ConditionType.STORY_CONSTANT_ISFALSE) {
            return true;
        }

        return false;
    }
    }
}
