/*
 * Spawns the car and the player for a scene and switches which car and skin are equipped. Awake
 * pulls car prefabs and skins from LoadFromResources, so that singleton must already be loaded.
 * Start resets time, then spawns either the equipped car for play or the template car for the
 * menu. GameManager holds the spawned Car and Player. Every car spawn path replaces them and then
 * calls GameManager.Intitial. The Equiped flags are written on each prefab's car info, so setting
 * one clears the others.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    [Header("Prefabs")]
    public GameObject PlayerPrefab;
	public GameObject PlayerPrefabMotor;
	public GameObject CarPrefab;
	public GameObject ArrowPrefab;
	public GameObject[] CarsPrefabs;
	public PlayerSkinsObjectsAble[] AllSkins;
	/// <summary>
	/// Instance is assigned in Start, not Awake, so it is still unset for code that reads it during
	/// another object's Awake.
	/// </summary>
	public static LevelManager Instance { get; private set; }
	void Awake()
	{
		CarsPrefabs = LoadFromResources.instance.LoadAllCarsPrefabs();
		AllSkins = LoadFromResources.instance.GetAllSkins();
	}
    public virtual void Start()
    {
        Instance = this;
        SlowmotionManager.instance.StopSlowmotion();
        Time.timeScale = 1f;
        // Keeps the physics step in proportion to the time scale. At timeScale 1 the step is 0.02
        // s, which is 50 steps per second.
        Time.fixedDeltaTime = 0.02F * Time.timeScale;
        GameManager.Instance.CheckisInMenu();
        if (ArrowPrefab != null)
        {
            GameManager.Instance.Arrow = Instantiate(ArrowPrefab);
        }
        // CheckisInMenu runs first so that isInMenu matches this scene.
        if (!GameManager.Instance.isInMenu)
        {
            SetUpStartCar();
        }else{
            GetCarTempplate();
        }

    }
    /// <summary>
    /// Always destroys the current player. If the matching prefab is unassigned, Player is left
    /// null.
    /// </summary>
    public void SetUpPlayer(bool isMotor)
    {
        if (GameManager.Instance.Player != null)
        {
            Destroy(GameManager.Instance.Player);
        }
        GameManager.Instance.Player = null;
        if (isMotor)
        {
            if (PlayerPrefabMotor != null)
            {
                GameManager.Instance.Player = Instantiate(PlayerPrefabMotor);
            }
        }
        else
        {
            if (PlayerPrefab != null)
            {
               GameManager.Instance.Player = Instantiate(PlayerPrefab);
            }
        }
    }
    /// <summary>
    /// Uses the first prefab whose info is flagged as the menu template. If none is flagged,
    /// nothing is spawned.
    /// </summary>
    void GetCarTempplate()
    {
        foreach (GameObject carPref in CarsPrefabs)
        {
            SimpleCarController s = carPref.GetComponent<SimpleCarController>();
            if (s.MyCarInfo.isChooseTemplate)
            {
                GameObject c = Instantiate(carPref);
                if (GameManager.Instance.Car != null)
                {
                    Destroy(GameManager.Instance.Car);
                    GameManager.Instance.Car = null;
                }
                GameManager.Instance.Car = c;
                SetUpPlayer(s.MyCarInfo.isMotor);
                // Runs after SetUpPlayer, so the new player already exists when the skin event is
                // posted.
                GetTempPlateSkin();
                GameManager.Instance.Intitial();
                return;
            }
        }
        print("not found car");
        return;
    }
    /// <summary>
    /// Posts the first skin flagged as template and ignores any later flagged skins.
    /// </summary>
    public void GetTempPlateSkin()
    {
        for (int i = 0; i < AllSkins.Length; i++)
        {
            if (AllSkins[i].isTempPlate)
            {
                this.PostEvent(EventID.OnChangeSkins, AllSkins[i]);
                return;
            }
        }
        print("null skin");
    }
    /// <summary>
    /// First looks for a car that is bought, not free, and equipped. Otherwise it falls back to the
    /// first free car in array order, whatever that car's Equiped flag says. If neither exists, no
    /// car is spawned.
    /// </summary>
    public void SetUpStartCar()
    {
        foreach (GameObject carPref in CarsPrefabs)
        {
            SimpleCarController s = carPref.GetComponent<SimpleCarController>();
            if (s.MyCarInfo.isFree == false && s.MyCarInfo.isBuyed == true)
            {
                if (s.MyCarInfo.Equiped == true)
                {
                    GameObject c = Instantiate(carPref);
                    if (GameManager.Instance.Car != null)
                    {
                        Destroy(GameManager.Instance.Car);
                    }
                    GameManager.Instance.Car = null;
                    GameManager.Instance.Car = c;
                    SetUpPlayer(s.MyCarInfo.isMotor);
                    GameManager.Instance.Intitial();
                    return;
                }
                else
                {
                    print("mua roi ko equip");
                }
            }
        }
        foreach (GameObject carPref in CarsPrefabs)
        {
            SimpleCarController s = carPref.GetComponent<SimpleCarController>();
            if (s.MyCarInfo.isFree == true)
            {
                // These flags are written to the prefab's car info, not to the spawned copy, so
                // later lookups see them.
                s.MyCarInfo.isBuyed = true;
                s.MyCarInfo.Equiped = true;
                GameObject c = Instantiate(carPref);
                if (GameManager.Instance.Car != null)
                {
                    Destroy(GameManager.Instance.Car);
                }
                GameManager.Instance.Car = null;
                GameManager.Instance.Car = c;
                SetUpPlayer(s.MyCarInfo.isMotor);
                GameManager.Instance.Intitial();
                return;
            }
        }

    }
    /// <summary>
    /// Leaves equipped only the skins that compare equal to obj.
    /// </summary>
    public void ResetEquipSkin(PlayerSkinsObjectsAble obj)
    {
        foreach (PlayerSkinsObjectsAble s in AllSkins)
        {
            if (s.Equals(obj))
            {
                s.Equiped = true;
            }
            else
            {
                s.Equiped = false;
            }
        }
    }

    internal void SetUpSkin(PlayerSkinsObjectsAble skinInFo)
    {
        ResetEquipSkin(skinInFo);
        this.PostEvent(EventID.OnChangeSkins, skinInFo);
    }
    /// <summary>
    /// Matches cars by id, so every car info that shares car.id ends up equipped.
    /// </summary>
    public virtual void ResetEquipCar(CarsInfoObjectsAble car)
    {
        foreach (GameObject carPref in CarsPrefabs)
        {
            SimpleCarController s = carPref.GetComponent<SimpleCarController>();
            if (s.MyCarInfo.id == car.id)
            {
                s.MyCarInfo.Equiped = true;
            }
            else
            {
                s.MyCarInfo.Equiped = false;
            }
        }
    }
    /// <summary>
    /// Destroys the current car first. If no prefab matches _Cars, no car is spawned, but Intitial
    /// still runs.
    /// </summary>
    public virtual void SetUpCars(CarsInfoObjectsAble _Cars)
    {
        Destroy(GameManager.Instance.Car);
        GameManager.Instance.Car = null;
        foreach (GameObject CarPref in CarsPrefabs)
        {
            SimpleCarController S = CarPref.GetComponent<SimpleCarController>();
            if (S.MyCarInfo.Equals(_Cars))
            {
                S.MyCarInfo.Equiped = true;
                GameManager.Instance.Car = Instantiate(CarPref);
                SetUpPlayer(S.MyCarInfo.isMotor);
            }
            else
            {
                S.MyCarInfo.Equiped = false;
            }
        }
        GameManager.Instance.Intitial();
    }
}
