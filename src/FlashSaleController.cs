/*
 * Runs the one-hour flash-sale offer, with its flags kept in FlashSaleStorageLocal. Awake hides
 * the panel and button and refreshes the stored flags. Start opens the offer on an eligible
 * launch, and Update counts down from the stored show time and closes the offer when the hour is
 * up.
 */
using UnityEngine;
using UnityEngine.UI;
using DevOne.LocalAnalytic;

public class FlashSaleController : MonoBehaviour
{
    public GameObject pnFs;
    public GameObject btnFs;
    public Text txtTime;

    private string _TimeWhenShow = string.Empty;

    // Use this for initialization
    void Awake()
    {
        pnFs.SetActive(false);
        btnFs.SetActive(false);

        // CheckCanShowFs runs before CheckHourShowFS, so a lowered HourShowFs only affects the
        // check on a later launch.
        PersistentSingleton<FlashSaleStorageLocal>.Instance.CheckCanShowFs();
        PersistentSingleton<FlashSaleStorageLocal>.Instance.CheckHourShowFS();
    }

    void Start()
    {
        // No offer while logAppNumber is 1 or less.
        if (LocalAnalytic.Instance.logAppNumber <= 1)
        {
            return;
        }
        if (PersistentSingleton<FlashSaleStorageLocal>.Instance.isCanShowFS)
        {
            print(PersistentSingleton<FlashSaleStorageLocal>.Instance.isCanShowFS + "me m");
            print("vo show fs");
            print(PersistentSingleton<FlashSaleStorageLocal>.Instance.isActiveShowFS + "ACTIVE");
            if (!PersistentSingleton<FlashSaleStorageLocal>.Instance.isActiveShowFS )
            {
                print("Show pn fs");
                PersistentSingleton<FlashSaleStorageLocal>.Instance.AddCountShowFS(1);
                btnFs.SetActive(true);
                pnFs.SetActive(true);
                // Stored as local-time text; Update and CheckCanShowFs parse it back.
                PersistentSingleton<FlashSaleStorageLocal>.Instance.setTimeWhenShowFs(System.DateTime.Now.ToString());
                PersistentSingleton<FlashSaleStorageLocal>.Instance.isActiveShowFS = true;

            }
            else
            {
                print("dang trong thoi gian active");
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The stored flag is read every frame, so a countdown begun in an earlier session resumes
        // here.
        if (PersistentSingleton<FlashSaleStorageLocal>.Instance.isActiveShowFS)
        {
            _TimeWhenShow = PersistentSingleton<FlashSaleStorageLocal>.Instance.getTimeWhenShowFs();
            if (_TimeWhenShow != string.Empty)
            {
                System.DateTime Value = System.DateTime.Parse(_TimeWhenShow);
                System.DateTime AddMoreTime = Value.AddHours(1);
                System.DateTime Now = System.DateTime.Now;
                if (Now < AddMoreTime)
                {
                    btnFs.SetActive(true);
                    // The parts are not zero-padded: an offer shown at 14:00, read at 14:54:51,
                    // gives 0:5:9.
                    txtTime.text = "Time on sale:" + (AddMoreTime - Now).Hours.ToString()
                        + ":" + (AddMoreTime - Now).Minutes.ToString()
                        + ":" + (AddMoreTime - Now).Seconds.ToString();
                }
                else
                {
                    // Clearing isCanShowFS keeps Start from reopening the offer until
                    // CheckCanShowFs finds that more than HourShowFs hours have passed.
                    PersistentSingleton<FlashSaleStorageLocal>.Instance.isActiveShowFS = false;
                    PersistentSingleton<FlashSaleStorageLocal>.Instance.isCanShowFS = false;
                    btnFs.SetActive(false);

                    UIHUDStartScene.Instance.setflashsale(false);

                }
            }
        }




    }
}
