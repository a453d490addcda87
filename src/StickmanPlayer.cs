using UnityEngine;

/// <summary>
/// The stickman's root: grounded while any of its limbs touches the ground.
/// </summary>
public class StickmanPlayer : MonoBehaviour
{
    public bool isGrounded
    {
        get
        {
            foreach (StickmanPhysicsLimb limb in GetComponentsInChildren<StickmanPhysicsLimb>())
            {
                if (limb.isGrounded)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
