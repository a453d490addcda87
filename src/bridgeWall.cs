/*
 * Tilts a bridge to a saved angle every frame while keeping its wall and trigger children upright,
 * and shows or hides the wall from a saved flag. Both values live in PlayerPrefs, with defaults of
 * 10 degrees and 1 (wall shown).
 */
using UnityEngine;

public class bridgeWall : MonoBehaviour
{
  
    public Transform _Wall;
    public Transform Trigger;

    [HideInInspector]
    public float rateBridgWall
    {
        get
        {
            return PlayerPrefs.GetFloat("RateBigWall", 10);
        }
        set
        {
            PlayerPrefs.SetFloat("RateBigWall", value);
        }
    }
    public int ishasWall
    {
        get
        {
            return PlayerPrefs.GetInt("ishaswall", 1);
        }
        set
        {
            PlayerPrefs.SetInt("ishaswall", value);
        }
    }

    void Start()
    {
        if (ishasWall == 1)
        {
            _Wall.gameObject.SetActive(true);
        }
        else
        {
            _Wall.gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The default rate of 10 gives 11.5 degrees. The children are reset after the parent turns
        // so they stay level in world space.
        transform.rotation = Quaternion.Euler(new Vector3(0, 0, rateBridgWall + 1.5f));
        _Wall.eulerAngles = new Vector3(0,0,0);
        Trigger.eulerAngles = new Vector3(0, 0, 0);
    }

   
    public void setWall(int val)
    {
        ishasWall = val;

        if (ishasWall == 1)
        {
               _Wall.gameObject.SetActive(true);
        }
        else
        {
               _Wall.gameObject.SetActive(false);
        }
    }


}
