using UnityEngine;

public class DondestroyOnLoadScipt : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // DontDestroyOnLoad acts on root objects only. This object must sit at the scene root to
        // survive loads.
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
