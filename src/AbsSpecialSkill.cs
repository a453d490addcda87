/*
 * Base component whose subclasses each implement one special skill action.
 */
using UnityEngine;

public abstract class AbsSpecialSkill : MonoBehaviour
{
    public abstract void SpecialSkill();
}
