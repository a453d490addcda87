/*
 * Swings an arrow transform back and forth about its z axis while it is active. Each frame it also
 * recomputes the vector from that arrow to a target, which other code reads through OnGetDirec.
 * SetisActive switches the swing on and off from outside; the direction flips when the rotation
 * reaches either of two limits.
 */
using UnityEngine;

public class ArrowAutoRotate : MonoBehaviour
{
    [SerializeField]
    private Transform Arr;

    public Transform Target;

    [SerializeField]
    private bool isRightToUp = true;

    [SerializeField]
    private float Speed = 100;

    private Vector3 ArrDirrec = new Vector3(3, 3);

    public Vector3 OnGetDirec()
    {
        return ArrDirrec;
    }
    private bool isActive;
    private bool isGetdirec;

    public bool GetisActive()
    {
        return isActive;
    }

    public void SetisActive(bool isac)
    {
        this.isActive = isac;
    }
    private void Awake()
    {
        this.RegisterListener(EventID.OnOutCar, OnOutCarEven);
    }
    private void OnDestroy()
    {

        // Only unregisters while the dispatcher singleton still exists.
        if (SinglentonMonoBehaviour<EventDispatcher>.instance != null)
        {
            this.RemoveEvent(EventID.OnOutCar, OnOutCarEven);
        }
    }


    private void OnOutCarEven(object obj)
    {

       
    }

    // Use this for initialization
    void Start()
    {
        ArrDirrec = new Vector3(3, 3);
    }

    // Update is called once per frame
    void Update()
    {

        // The limits test the quaternion's z component, which is sin(angle/2), not degrees. So 0.7
        // is reached near 89 degrees and 0.01 near 1.1 degrees, and the sweep spans roughly a
        // quarter turn.
        if (isRightToUp)
        {
            if (this.Arr.transform.rotation.z > 0.7f)
            {
                this.isRightToUp = false;
            }
        }
        if (!isRightToUp)
        {
            if (this.Arr.transform.rotation.z < 0.01f)
            {
                this.isRightToUp = true;
            }
        }


        if (isRightToUp)
        {
            if (isActive)
            {
                Arr.transform.Rotate(new Vector3(0, 0, (Speed) * Time.deltaTime));
            }
        }
        else
        {
            if (isActive)
            {
                Arr.transform.Rotate(new Vector3(0, 0, -(Speed) * Time.deltaTime));
            }
        }
        // This runs even while inactive, so after the first Update OnGetDirec reflects the current
        // positions.
        ArrDirrec = Target.transform.position - Arr.transform.position;
    }
}
