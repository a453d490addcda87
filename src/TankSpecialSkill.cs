/*
 * Gives the tank's special skill. It fires a pooled "fireBallBase" shell from PosBullet toward
 * TargetBullet, pushes the tank the opposite way and starts slow motion. The camera then follows
 * the shell for 5 real seconds before returning to the player. Update and DelayBackSate both
 * re-arm CanShot.
 */
using Com.LuisPedroFonseca.ProCamera2D;
using System.Collections;
using UnityEngine;

public class TankSpecialSkill : AbsSpecialSkill {


    [SerializeField]
    private Transform PosBullet;
    [SerializeField]
    private Transform TargetBullet;
    [SerializeField]
    private Vector2 DirBullet = Vector2.right;
    [SerializeField]
    private float Jet;
    [SerializeField]
    private float Speed;
    [SerializeField]
    private Rigidbody2D MyRigi;

    private float TimeShot = 3f;
    [SerializeField]
    private float CountTimeShot;
    [SerializeField]
    private bool CanShot = true;

    private CarsInfoObjectsAble _tankInfo;
    private Coroutine _backState;

    void Start()
    {
        _tankInfo = GetComponent<SimpleCarController>().MyCarInfo;
        // Replaces the default 3 s cooldown with the car's own value. SpecialSkill also calls
        // Start, so this value is re-read on every use.
        TimeShot =_tankInfo.timeCownDownSpecialSkill;
    }


    void Update()
    {
        // Time keeps accumulating only until it exceeds TimeShot. From then on, every frame sets
        // CanShot to true. For example, with TimeShot = 2, CanShot returns about 2 scaled seconds
        // after a shot.
        if (CountTimeShot <= TimeShot)
        {
            CountTimeShot += Time.deltaTime;
        }else{
            CanShot = true;
        }
    }
     


    public override void SpecialSkill()
    {
        print("vao special");
       Start();
        if (CanShot)
        {
            print("Skill cua Tankk");
            CanShot = false;
            CountTimeShot = 0;
            // The Vector3 difference is stored in a Vector2, so the z offset is dropped.
            DirBullet = TargetBullet.position - PosBullet.position;
            // Recoil is applied along the opposite of the shot direction, scaled by Jet.
            MyRigi.AddForce(-DirBullet.normalized * Jet, ForceMode2D.Force);
            GameObject GO = PersistentSingleton<SimplePool>.Instance.GetObjectForType("fireBallBase",true);
            // All children of the pooled object are re-enabled before it is positioned and
            // launched.
            for (int i = 0; i < GO.transform.childCount; i++)
            {
                GO.transform.GetChild(i).gameObject.SetActive(true);
            }
            GO.transform.position = PosBullet.position;
            GO.GetComponent<Rigidbody2D>().AddForce(DirBullet.normalized * Speed, ForceMode2D.Force);
            SinglentonMonoBehaviour<SlowmotionManager>.instance.CreateSlowmotion(new SlowmotionManager.SlowmotionParams(0.25f, 0.5f,2,2));
            // The coroutine also sets CanShot back to true after 5 real seconds, so it can re-arm
            // sooner or later than the Update cooldown. A new shot's coroutine replaces the last
            // one's, so only the newest shell's restore runs.
            if (_backState != null)
            {
                StopCoroutine(_backState);
            }
            _backState = StartCoroutine(DelayBackSate(5, GO));
        }

    }

    IEnumerator DelayBackSate(float time, GameObject Go)
    {
        // The camera switches from its current targets to the shell and zooms to size 30 while the
        // shell flies.
        PersistentSingleton<GameManager>.Instance._OnlyBottom(false);
        ProCamera2D.Instance.RemoveAllCameraTargets(0.5f);
        ProCamera2D.Instance.AddCameraTarget(Go.transform, 1, 1, 0, Vector2.zero);
        ProCamera2D.Instance.UpdateScreenSize(30,0.25f, EaseType.Linear);

        // Waiting in real time keeps the 5 s delay the same even though slow motion changes the
        // time scale.
        yield return new WaitForSecondsRealtime(time);
        PersistentSingleton<GameManager>.Instance.CheckHaveSpecialSkill();
        CanShot = true;
        SinglentonMonoBehaviour<SlowmotionManager>.instance.StopSlowmotion();
        PersistentSingleton<GameManager>.Instance._OnlyBottom(true);
        ProCamera2D.Instance.RemoveCameraTarget(Go.transform, 0);
        // The camera is restored to the size stored in StorageLocal and follows the player again.
        ProCamera2D.Instance.UpdateScreenSize(SinglentonMonoBehaviour<StorageLocal>.instance.SizeCamera, 0.25f, EaseType.Linear);
        ProCamera2D.Instance.AddCameraTarget(PersistentSingleton<GameManager>.Instance.Player.transform, 1f, 1f, 0f, Vector2.zero);
    }
}
