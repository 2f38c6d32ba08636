/*
 * Base for self-rerolling components: Start calls Randomize, which subclasses override.
 */
using UnityEngine;

public abstract class RandomBehaviour : MonoBehaviour
{
    void Start()
    {
        Randomize();
    }
    public virtual void Randomize(){}
}
