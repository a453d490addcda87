/*
 * Turns limb collisions into damage feedback and race stats for the stickman during gameplay.
 * GetLimbCollisionDamage scores each collision. Above the minimum threshold it tints the limb,
 * flashes the bones sprite, zooms the camera and raises OnLimbCollision. A raw score over 150
 * counts a fracture and may post a score. The tint and bones flash run only for free skins,
 * tracked by isFreeSkin, which is read from the parent skin controller at Start and updated by
 * later OnChangeSkins events.
 */
using UnityEngine;
using System.Collections;
using Com.LuisPedroFonseca.ProCamera2D;

/// <summary>
/// Tuning for collision damage: the threshold range maps damage onto a fraction that colorLerpCurve
/// turns into a blend from the normal limb color toward the max damage color.
/// </summary>
[System.Serializable]
public class DamageEffectParameters
{
    public float minCollisionDamageThreshold;
    public float maxCollisionDamage;
    public Color maxDamageColor;
    public Color normalLimbColor;
    public AnimationCurve colorLerpCurve;
}

public class StickmanPhysicsController : MonoBehaviour
{
    public delegate void LimbBulletDamageEvent(BulletDamageArgs args, StickmanPhysicsLimb limb);
    public delegate void LimbCollisionDamageEvent(CollisionDamageArgs args, StickmanPhysicsLimb limb);
    public delegate void LimbOtherDamageEvent(OtherDamageArgs args, StickmanPhysicsLimb limb);
    public GameObject bones;
    public LayerMask groundedLayerMask;
    [Header("Collisions")]
    public DamageEffectParameters collisionDamageParameters;
    public LimbCollisionEvent OnLimbCollision;
    public LimbCollisionDamageEvent OnLimbCollisionDamage;
    SpriteRenderer bonesSprite;
    bool isDisPlaybones = false;
    PlayerController _Player;

    PlayerSkinsObjectsAble skin;

    void Awake()
    {
        this.RegisterListener(EventID.OnChangeSkins, OnChangeSkinEvent);
    }
    void OnDestroy()
    {
        this.RemoveEvent(EventID.OnChangeSkins, OnChangeSkinEvent);
    }
    void OnChangeSkinEvent(System.Object obj)
    {
        if (obj != null)
        {
            PlayerSkinsObjectsAble skinObject = (PlayerSkinsObjectsAble)obj;
            if (skinObject != null)
            {
                if (skinObject.isFree)
                {
                    isFreeSkin = true;
                }
                else isFreeSkin = false;
            }
        }else print("not load skin");
    }
    // Use this for initialization
    void Start()
    {
        isDisPlaybones = false;
        bones.SetActive(true);
        bonesSprite = bones.GetComponent<SpriteRenderer>();
        // The bones stay active but fully transparent until a hit shows them.
        bonesSprite.color = new Color(0f, 0f, 0f, 0f);
        _Player = PersistentSingleton<GameManager>.Instance._PlayerCtrl;
        // A parent must carry a StickmanPlayerSkinsController that returns a skin.
        skin = GetComponentInParent<StickmanPlayerSkinsController>().getSkin();
        if (skin.isFree)
        {
            isFreeSkin = true;
        }
        else isFreeSkin = false;
    }
    bool iszoomping = false;
    public IEnumerator ZoomCamera()
    {
        // A second call while zooming yields one frame and ends, leaving the running zoom alone.
        if (iszoomping) yield return null;
        else
        {
            iszoomping = true;
            // Eases the camera to size 7.5 over 0.5 s, holds for 2 real-time seconds, then returns
            // to the size stored in StorageLocal.
            ProCamera2D.Instance.UpdateScreenSize(7.5f, 0.5f, Com.LuisPedroFonseca.ProCamera2D.EaseType.Linear);
            yield return new WaitForSecondsRealtime(2);
            iszoomping = false;
            ProCamera2D.Instance.UpdateScreenSize(StorageLocal.instance.SizeCamera, .5f, Com.LuisPedroFonseca.ProCamera2D.EaseType.Linear);
        }
    }
    IEnumerator delaydisplaybones()
    {
        // Uses real time, so the one-second lockout on the bones flash ignores timeScale.
        yield return new WaitForSecondsRealtime(1);
        isDisPlaybones = false;
    }
    bool isFreeSkin = true;
    /// <summary>
    /// Handle registering LimbCollisionDamage events, and routing to appropriate limb IDamageReceiver implementations
    /// </summary>
    public void GetLimbCollisionDamage(CollisionDamageArgs args, StickmanPhysicsLimb limb)
    {
        // Damage is ignored outside gameplay, so none of the effects, stats or events below fire.
        if (PersistentSingleton<GameManager>.Instance.gameState != GameState.gameplay)
        {
            return;
        }
        float damage = PhysicsUtils.GetDamageByCollision(args.collision);
        if (args.collision.collider.transform)
        {
            damage *= 5;
        }
        
        if (damage > collisionDamageParameters.minCollisionDamageThreshold)
        {
            // check if damage is over our threshold and publish event if so
            float damagePercent = (damage - collisionDamageParameters.minCollisionDamageThreshold) / (collisionDamageParameters.maxCollisionDamage - collisionDamageParameters.minCollisionDamageThreshold);
            if (isFreeSkin)
            {
                limb.DamageColorAnimation(limb.spriteRenderer.color, Color.Lerp(collisionDamageParameters.normalLimbColor, collisionDamageParameters.maxDamageColor, collisionDamageParameters.colorLerpCurve.Evaluate(damagePercent)), .1f * Mathf.Clamp(1 - (damagePercent), .3f, 2f), .6f * Mathf.Clamp((damagePercent) * 2, .5f, 1.5f));
                // isDisPlaybones limits the bones flash and zoom to once per second;
                // delaydisplaybones resets it.
                if (!isDisPlaybones)
                {
                    isDisPlaybones = true;
                    StartCoroutine(delaydisplaybones());
                    StartCoroutine(ZoomCamera());
                    bonesSprite.color = Color.white;
                    StartCoroutine(destroyColorAnimationCoroutine(new Color(255, 255, 255, 0f), 0, collisionDamageParameters.colorLerpCurve.Evaluate(damagePercent)));
                }
            }
            if (OnLimbCollision != null)
            {
                OnLimbCollision(args.collision, limb, new LimbCollisionDamage() { minDamage = collisionDamageParameters.minCollisionDamageThreshold, maxDamage = collisionDamageParameters.maxCollisionDamage, damage = damage, damagePercent = damagePercent });
            }
        }
        // The death check uses the raw collision score, before any multiplier.
        if (PhysicsUtils.GetDamageByCollision(args.collision) > 150)
        {
            // dead
            if (RaceStatsManager.instance != null && PersistentSingleton<GameManager>.Instance.Player != null)
            {
                if (PersistentSingleton<GameManager>.Instance.gameState == GameState.gameplay)
                {
                    if (!SinglentonMonoBehaviour<LogicManager>.instance.isFreeTrial)
                    {
                        this.PostEvent(EventID.OnPostScore);
                    }
                }
                // A fracture is counted for every such hit while the race manager and player
                // exist, even when no score is posted.
                RaceStatsManager.instance.SetFracturesCount(RaceStatsManager.instance.currentRaceStats.fracturesCount + 1);
            }
        }
        // Raised for every collision that gets past the gameplay check, whatever its damage.
        if (OnLimbCollisionDamage != null)
        {
            OnLimbCollisionDamage(args, limb);
        }
    }
    IEnumerator destroyColorAnimationCoroutine(Color finalColor, float delay, float destroyTime)
    {
        Color startColor = bonesSprite.color;

        yield return new WaitForSecondsRealtime(delay);

        // The step adds deltaTime / destroyTime, so the fade from the current color to finalColor
        // takes about destroyTime seconds.
        yield return SinglentonMonoBehaviour<CoroutineManager>.instance.whileLoop(0, x => x < 1, x => x += Time.deltaTime * 1 / destroyTime, x =>
        {
            bonesSprite.color = Color.LerpUnclamped(startColor, finalColor, x);
        });
      
            // Sets the bones color to zero alpha once the fade ends.
            bonesSprite.color = new Color(255, 255, 255, 0);
        yield break;
    }
    public void Force(float Force, Vector3 Direc)
    {
        // Needs a Rigidbody2D on this object.
        GetComponent<Rigidbody2D>().AddForce(Force * Direc);
    }
    void OnJointBreak2D(Joint2D joint)
    {
    }
}
