using UnityEngine;

/// <summary>
/// OffAnim hides this object and is meant to be called from outside, such as an animation event.
/// </summary>
public class SpecialArrowCircleAnimation : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OffAnim()
    {
        this.gameObject.SetActive(false);
    }
}
