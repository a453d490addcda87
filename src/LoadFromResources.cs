/*
 * Loads car, skin, IAP, map and achievement assets from Resources folders once in Awake and hands
 * them to other managers. The getters return the stored arrays themselves, so a caller that
 * changes an entry changes what every other caller sees. Lookups scan the arrays in order, return
 * the first match, and return null when nothing matches. Managers that read from this class in
 * their own Awake depend on it having woken first.
 */
using UnityEngine;

public class LoadFromResources : SinglentonMonoBehaviour<LoadFromResources>
{
    [SerializeField]
    private CarsInfoObjectsAble[] ListCars;
    private GameObject[] CarsPrefabs;
    private PlayerSkinsObjectsAble[] PlayerSkins;
    private IAPScriptObjecAble[] AllIAP;
    private MapsInfoScriptObjectAble[] AllMaps;
    private AchievementScriptObjectable[] AllAchievement;
    /// <summary>
    /// Unity creates components itself, so this only blocks construction with new.
    /// </summary>
    private LoadFromResources()
    {
    }
    void Awake()
    {
        // Replaces any ListCars that was assigned in the Inspector.
        ListCars = Resources.LoadAll<CarsInfoObjectsAble>("Car/Carinfo");
        CarsPrefabs = Resources.LoadAll<GameObject>("Car/CarPrebs");
        PlayerSkins = Resources.LoadAll<PlayerSkinsObjectsAble>("skins");
        AllIAP = Resources.LoadAll<IAPScriptObjecAble>("IAP");
        AllMaps = Resources.LoadAll<MapsInfoScriptObjectAble>("Maps");
        AllAchievement = Resources.LoadAll<AchievementScriptObjectable>("Achievement");
    }
    public CarsInfoObjectsAble[] GetAllCars()
    {
        return ListCars;
    }
    /// <summary>
    /// Compares the asset name exactly, so case matters.
    /// </summary>
    public CarsInfoObjectsAble GetCarsByName(string name)
    {
        foreach(CarsInfoObjectsAble car in ListCars)
        {
            if(car.name.Equals(name))
            {
                return car;
            }
        }
        return null;
    }
    public GameObject[] LoadAllCarsPrefabs()
    {
        return CarsPrefabs;
    }
    /// <summary>
    /// Returns the first prefab whose controller's car info equals CarsInfo, or null if none does.
    /// </summary>
    public GameObject LoadPrefabsCarsByCarsInfo(CarsInfoObjectsAble CarsInfo)
    {
        foreach(GameObject item in CarsPrefabs)
        {
           // The car info is the asset the prefab's SimpleCarController holds; each prefab must
           // carry that controller.
           CarsInfoObjectsAble  _carinfo = item.GetComponent<SimpleCarController>().MyCarInfo;
           if(_carinfo.Equals(CarsInfo)){
                return item;
           }
        }
        return null;
    }
    public PlayerSkinsObjectsAble GetSkinByName(string name)
    {
        foreach(PlayerSkinsObjectsAble item in PlayerSkins)
        {
           if(item.name.Equals(name)){
                return item;
           }
        }
        return null;
    }
    public PlayerSkinsObjectsAble[] GetAllSkins(){

        return PlayerSkins;
    }
    /// <summary>
    /// Indexes the array directly and throws for any index outside 0 to count minus one.
    /// </summary>
    public PlayerSkinsObjectsAble GetSkinByIndex(int idex)
    {
        return PlayerSkins[idex];
    }
    public IAPScriptObjecAble[] GetAllIapPack()
    {
        return AllIAP;
    }
    public MapsInfoScriptObjectAble[] GetAllMaps()
    {
        return AllMaps;
    }
    public AchievementScriptObjectable[] GetAllAchievement()
    {
        return AllAchievement;
    }
}
