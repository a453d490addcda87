/*
 * Raises the front wheel's gravity scale while the car body is turned counter-clockwise past a
 * limit, pulling that wheel down harder, until the car dies.
 */
using UnityEngine;


public class CrazyMotor : MonoBehaviour
{
    public Rigidbody2D FronWheel;
    private Transform MyTrans;

    private SimpleCarController Simple;

    public bool isChanged;
    private float MaxAngle = 0.2f;
    public float GravityChange;
    private float Gravity;
    private float speed =50;
    // Start is called before the first frame update
    void Start()
    {
        MyTrans = GetComponent<Transform>();
        Simple = GetComponent<SimpleCarController>();
        Gravity = FronWheel.gravityScale;
    }

    // Update is called once per frame
    void Update()
    {
        if (Simple.GetIsDeath() == false)
        {
            // rotation.z is a quaternion component, sin(angle/2) for a turn about z, so 0.1 and
            // 0.2 are about 11.5 and 23 degrees; between them the scale is held, below 0.1 it
            // resets.
            if (MyTrans.rotation.z < MaxAngle && MyTrans.rotation.z >= 0.1f)         
               return;
            
            
            if (MyTrans.rotation.z >=MaxAngle)
            {
                // At z = 0.3 and a 0.02 s frame this adds 0.3 per frame.
                FronWheel.gravityScale += Time.deltaTime*speed*MyTrans.rotation.z;
                
            }
            else
            {
                FronWheel.gravityScale = Gravity;
                
            }
            
            if(MyTrans.rotation.z > 0.65f)
            {
                FronWheel.gravityScale = 100;
            }
            
        }
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("TriggerCrazy"))
        {
            if (isChanged == false)
            { 
                isChanged = true;

            }

        }
    }
}
