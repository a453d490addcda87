using UnityEngine;

public class uicheckbuyitem: MonoBehaviour
{
    void Awake()
    {
        this.RegisterListener(EventID.OnGetInfoCar, OnGetInfoCarEvent);
    }
    void OnGetInfoCarEvent(object obj)
    {
           
    }
    void OnDestroy()
    {
       

    }
    // Use this for initialization
    void Start()
    {
      

    }

    // Update is called once per frame
    void Update()
    {

    }
}
