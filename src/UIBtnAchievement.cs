/*
 * Lights a star marker on the achievements button while an achievement is finished but its reward
 * is still unclaimed. Start hides the star and loads every achievement asset. Update then checks
 * through CheckHaveAchie each frame and changes the star only when its state differs.
 */
using UnityEngine;

public class UIBtnAchievement : MonoBehaviour
{
    public GameObject AnimatorStar;
    [SerializeField] AchievementScriptObjectable[] AllAchi;
    bool ischecking=false;
    void Start()
    {
        AnimatorStar.SetActive(false);
        AllAchi = SinglentonMonoBehaviour<LoadFromResources>.instance.GetAllAchievement();
    }

    // Update is called once per frame
    void Update()
    {
        if (!ischecking)
        {
            if (CheckHaveAchie())
            {
                if (! AnimatorStar.activeSelf)
                {
                    AnimatorStar.SetActive(true);
                }
            }
            else
            {
                if (AnimatorStar.activeSelf)
                {
                    AnimatorStar.SetActive(false);
                }
            }
        }
    }

    public bool CheckHaveAchie()
    {
        ischecking = true;
        // Stops at the first finished achievement whose reward is unclaimed. An empty array gives
        // false, so the star stays hidden.
        for (int i = 0; i < AllAchi.Length; i++)

        {
            if (AllAchi[i].IsEndMission &&!AllAchi[i].IsGivedGift )
            {
                ischecking = false;
                return true;
            }
            
        }
        ischecking = false;
        return false;
    }
}
