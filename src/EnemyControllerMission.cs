/*
 * Grades a mission by how many tagged enemies are dead, then posts the matching road-map tier and
 * score. The enemy list is collected once in Start, and the current map comes from LogicManager.
 * CheckMission can be called again and again until the third tier is posted; after that it does
 * nothing.
 */
using UnityEngine;
public class EnemyControllerMission : MonoBehaviour
{
    MapsInfoScriptObjectAble mymap;
    protected static EnemyControllerMission _instance;
    [SerializeField]
    GameObject[] Enemies;
    public int ValEnemyDie1;
    public int ValEnemyDie2;
    public int ValEnemyDie3;
    int Count;
    bool isEnd = false;
    /// <summary>
    /// Finds the scene instance on first access and caches it.
    /// </summary>
    public static EnemyControllerMission Instance
    {
        get
        {
            if (_instance == null)
                _instance = FindObjectOfType<EnemyControllerMission>();
            return _instance;
        }
    }

    void Start()
    {

        // FindGameObjectsWithTag returns only active objects, so only enemies active at Start are
        // counted. Each of them must carry an EnemyController.
        Enemies = GameObject.FindGameObjectsWithTag("Enemy");
        mymap = LogicManager.instance.CurrrentMap;
    }
    public void CheckMission()
    {
        if (!isEnd)
        {
            Count = getCountEnemiesIsDeath();
            // With ValEnemyDie1 = 3 and ValEnemyDie3 = 6, one to three deaths post tier one, four
            // or five post tier two, and six or more post tier three. Zero deaths posts nothing.
            if (Count <= ValEnemyDie1 && Count >= 1)
            {
                this.PostEvent(EventID.OnNoteRoadMap, RoadType.Ms1Cpl);
                // Without a current map, only the road-map tier is posted and the score is left
                // out.
                if (mymap != null)
                {
                    this.PostEvent(EventID.OnPostScore, mymap.MapMission.MissionMap.MissionVal1);
                }
            }
            else if (Count > ValEnemyDie1 && Count < ValEnemyDie3)
            {
                this.PostEvent(EventID.OnNoteRoadMap, RoadType.Ms2Cpl);
                if (mymap != null)
                {
                    this.PostEvent(EventID.OnPostScore, mymap.MapMission.MissionMap.MissionVal2);
                }
            }
            else if (Count >= ValEnemyDie3)
            {
                this.PostEvent(EventID.OnNoteRoadMap, RoadType.Ms3Cpl);
                if (mymap != null)
                {
                    this.PostEvent(EventID.OnPostScore, mymap.MapMission.MissionMap.MissionVal3);
                }
                // Only the third tier sets isEnd, so the lower tiers can be posted again on later
                // calls.
                isEnd = true;
            }
        }

    }
    int getCountEnemiesIsDeath()
    {
        int res = 0;
        for (int i = 0; i < Enemies.Length; i++)
        {
            EnemyController em = Enemies[i].GetComponent<EnemyController>();
            if (em.isdeath)
            {
                res++;
            }
        }
        return res;
    }
}
