using UnityEngine;

/// <summary>
/// Obstacle that can be made to fall by adding a 2D body with mass 1 and normal gravity.
/// </summary>
public class Barrier : MonoBehaviour
{
    public bool isPhysic;

    // Use this for initialization
    void Start()
    {
        SetPhysic(isPhysic);
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void SetPhysic(bool isPhysic)
    {
        if (isPhysic)
        {
            // This adds another Rigidbody2D each time it is called with true, so it should be
            // called only once per object.
            this.gameObject.AddComponent<Rigidbody2D>();
            this.gameObject.GetComponent<Rigidbody2D>().mass = 1;
            this.gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
        }

    }
}
