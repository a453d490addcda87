/*
 * Deactivates its game object two seconds after Start runs.
 */
using UnityEngine;

public class DisableOntime : MonoBehaviour
{
    void Start()
    {
        Invoke("Diss", 2);
    }

    void Diss()
    {
        gameObject.SetActive(false);
    }
}
