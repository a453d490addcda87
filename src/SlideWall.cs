/*
 * Slider control that starts from the saved "RateBigWall" value and reports changes to
 * GameManager.
 */
using UnityEngine;
using UnityEngine.UI;
public class SlideWall : MonoBehaviour {
    void Start()
    {

        // GetFloat returns 0 when the key has never been saved.
        GetComponent<Slider>().value = PlayerPrefs.GetFloat("RateBigWall", 0f);

    }
    public virtual void SlideWallAction()
    {
        PersistentSingleton<GameManager>.Instance.SlideWallValue(GetComponent<Slider>().value);
    }
}
