/*
 * Collects every direct child as a shark on Start. CheckFindTarget scans them, and for each shark
 * whose state is TargetIsFound it stops that shark's finding and sets it back to Wander when at
 * least one other shark exists.
 */
using System.Collections.Generic;
using UnityEngine;

public class SharkController : MonoBehaviour
{
    private List<GameObject> Sharks = new List<GameObject>();
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            Sharks.Add(gameObject.transform.GetChild(i).gameObject);
        }
    }

    private void Update()
    {

    }

    private void CheckFindTarget()
    {
        for (int i = 0; i < Sharks.Count; i++)
        {
            SharkMovement child = Sharks[i].GetComponent<SharkMovement>();
            if (child.State == SharkMovement.SharkState.TargetIsFound)
            {
                for (int j = 0; j < Sharks.Count; j++)
                {
                    if (Sharks[i] != Sharks[j])
                    {
                        child.setCanFinding(false);
                        child.State = SharkMovement.SharkState.Wander;
                    }
                }
            }

        }
    }
}
