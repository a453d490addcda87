/*
 * Holds the stickman's limb transforms and snaps them to the stored StickmanPlayerInfoPositonCpn
 * positions on Start. A wall-collision event only sets isRotate. StartRotate, a coroutine, eases
 * each H1 transform's rotation toward To for a fixed time. StopRotate ends it early by clearing
 * KeepingRotate, which the loop checks every frame.
 */
using UnityEngine;
using System.Collections;

public class StickmanControlRotate : MonoBehaviour
{
    public Transform BodyTop;
    public Transform Neck;
    public Transform Head;
    public Transform[] H1;
    public Transform[] H2;
    public Transform[] H3;
    public Transform[] L;
    public Transform[] L2;
    public Transform[] IT;
    public Transform To;
    public bool isRotate;
    public bool isRotated;
    PlayerController p;
    StickmanPlayer stick;
    bool chuaquaytay;
    bool davaoroi;
    public float timer = 2;
    public float speed = 0.05f;
    /// <summary>
    /// Guards StartRotate so only one run is active; it is set true when a run starts and false
    /// when it finishes or StopRotate is called.
    /// </summary>
    public bool KeepingRotate { get; private set; }
    void Start()
    {
        this.RegisterListener(EventID.OnCarCollisionWall, OnCarCollisionWallEvent);
        p = GetComponent<PlayerController>();
        stick = GetComponent<StickmanPlayer>();
        setTranFormStickman();
    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnCarCollisionWall, OnCarCollisionWallEvent);
    }
    void OnCarCollisionWallEvent(System.Object obj)
    {
        isRotate = true;
    }
    public void set3phan()
    {
        BodyTop.localPosition = StickmanPlayerInfoPositonCpn.bodyTopPos;
        Neck.localPosition = StickmanPlayerInfoPositonCpn.Neck;
    }
    public void UpdateTransForm()
    {
        if (!davaoroi)
            davaoroi = true;
        for (int i = 0; i < H1.Length; i++)
        {
            if (!p.GetPlayerMotor())
                H1[i].transform.localRotation = Quaternion.Lerp(H1[i].localRotation, To.localRotation, Time.deltaTime * speed);
        }
    }

    /// <summary>
    /// A second call while a run is active exits at once; the local timer shadows the public field.
    /// </summary>
    IEnumerator StartRotate(float second = 2.5f)
    {
        if (KeepingRotate) yield break;
        KeepingRotate = true;
        float timer = 0;
        while (timer < second)
        {
            if (!KeepingRotate) yield break;

            UpdateTransForm();
            timer += Time.deltaTime;
            yield return null;
        }
        timer = 0;
        yield return null;
        // Cleared one frame after the time runs out.
        KeepingRotate = false;
    }

    private void StopRotate()
    {
        KeepingRotate = false;
    }

    /// <summary>
    /// Each array is filled from one shared position, so every transform in a group ends up at the
    /// same local position.
    /// </summary>
    public void setTranFormStickman()
    {
        BodyTop.localPosition = StickmanPlayerInfoPositonCpn.bodyTopPos;
        Neck.localPosition = StickmanPlayerInfoPositonCpn.Neck;
        Head.localPosition = StickmanPlayerInfoPositonCpn.head;
        for (int i = 0; i < H1.Length; i++)
        {
            H1[i].localPosition = StickmanPlayerInfoPositonCpn.HL1;
        }
        for (int i = 0; i < H2.Length; i++)
        {
            H2[i].localPosition = StickmanPlayerInfoPositonCpn.HL2;
        }
        for (int i = 0; i < H3.Length; i++)
        {
            H3[i].localPosition = StickmanPlayerInfoPositonCpn.Hand1;
        }
        for (int i = 0; i < L.Length; i++)
        {
            L[i].localPosition = StickmanPlayerInfoPositonCpn.LL1;
        }
        for (int i = 0; i < L2.Length; i++)
        {
            L2[i].localPosition = StickmanPlayerInfoPositonCpn.LL2;
        }
        for (int i = 0; i < IT.Length; i++)
        {
            IT[i].localPosition = StickmanPlayerInfoPositonCpn.LIT;
        }

    }

}
