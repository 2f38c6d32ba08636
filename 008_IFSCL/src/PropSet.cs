/*
 * Rerolls every listed random behaviour when the prop set starts, or whenever Randomize is called.
 */
using UnityEngine;

public class PropSet : MonoBehaviour
{
    public RandomBehaviour[] randomBehaviours;
    void Start()
    {
        Randomize();
    }

    public void Randomize()
    {
        foreach (RandomBehaviour behaviour in randomBehaviours)
        {
            behaviour.Randomize();
        }
    }

    public void GetAllChildrenBehaviours()
    {
        // The true argument also collects behaviours on inactive children.
        randomBehaviours = GetComponentsInChildren<RandomBehaviour>(true);
    }
}
