using UnityEngine;

/// <summary>
/// Its only state is BreakForce; both Unity callbacks are empty.
/// </summary>
public class CarsInfoComponent : MonoBehaviour
{
    public float BreakForce;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


}
