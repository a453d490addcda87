using UnityEngine;

public class DestroyOntime : MonoBehaviour
{
    public float timeDestroy=5f;
    // Start is called before the first frame update
    void Start()
    {
        // Destruction is scheduled once in Start, timeDestroy seconds later (5 by default).
        Destroy(gameObject, timeDestroy);
    }

}
