/*
 * When a collider on a Lays layer first enters this trigger, snaps the ProCamera2D camera to
 * Target and resizes the view, then after timeFollow seconds removes Target from the camera
 * targets if the GameManager still holds a player.
 */
using System.Collections;
using UnityEngine;
using Com.LuisPedroFonseca.ProCamera2D;

public class CameraFollowTarget : MonoBehaviour
{
    public Transform Target;

    public static CameraFollowTarget Instance;

    private bool isFollowed;
    public LayerMask Lays;
    public float timeFollow = 2f;
    // Start is called before the first frame update
    void Start()
    {
        Instance = this;
    }
    IEnumerator DelayFollow(float time)
    {
        yield return new WaitForSeconds(time);
        if (PersistentSingleton<GameManager>.Instance.Player != null)
            ProCamera2D.Instance.RemoveCameraTarget(Target, 2.5f);
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        // One-shot: isFollowed is set before the Target null check and never reset, so a null
        // Target uses up the trigger without moving the camera.
        if (PhysicsUtils.LayerIsInLayerMask(collision.gameObject.layer, Lays) && !isFollowed)
        {
            isFollowed = true;
            if (Target != null)
            {
                ProCamera2D.Instance.MoveCameraInstantlyToPosition(Target.transform.position);
                ProCamera2D.Instance.Move(0.25f);
                ProCamera2D.Instance.UpdateScreenSize(30, 2, EaseType.EaseOut);
                StartCoroutine(DelayFollow(timeFollow));
            }
        }

    }
}
