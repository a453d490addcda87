/*
 * Keeps every flash-sale value in PlayerPrefs so it survives restarts, with the flags stored as 1
 * or 0. CheckCanShowFs makes the offer eligible again once HourShowFs hours have passed since the
 * stored show time, and AddnumClickIap counts clicks so that CheckHourShowFS can shorten that
 * wait.
 */
using UnityEngine;
using DevOne.LocalAnalytic;

//FS = FlashSale

public class FlashSaleStorageLocal : PersistentSingleton<FlashSaleStorageLocal>
{
    public bool isCanShowFS
    {
        get
        {
            // A missing key reads as true, so a fresh install is eligible.
            return (PlayerPrefs.GetInt("FS_IsCanShow", 1) == 1) ? true : false;
           
        }
        set
        {
            if(value == true)
            {
                PlayerPrefs.SetInt("FS_IsCanShow", 1);
            }
            else
            {
                PlayerPrefs.SetInt("FS_IsCanShow", 0);
            }
        }
    }

    public bool isActiveShowFS
    {
        get
        {
            return (PlayerPrefs.GetInt("FS_isActiveShowFS", 0) == 1) ? true : false;
        }
        set
        {
            if (value == true)
            {
                PlayerPrefs.SetInt("FS_isActiveShowFS", 1);
            }
            else
            {
                PlayerPrefs.SetInt("FS_isActiveShowFS", 0);
            }
        }
    }

    //thi gian khi mo showfs lan doois
    public string getTimeWhenShowFs()
    {
        return PlayerPrefs.GetString("FS_TimeWhenShow", string.Empty);
    }
    public void setTimeWhenShowFs(string TimeNow)
    {
        
        PlayerPrefs.SetString("FS_TimeWhenShow", TimeNow);
    }

    public void AddCountShowFS(int num)
    {
        // A separate count of shows under ShowFS_2, cleared only by ResetCountShowFS.
        int cout = PlayerPrefs.GetInt("ShowFS_2", 0);
        cout += num;
        PlayerPrefs.SetInt("ShowFS_2", cout);
    }

    public void ResetCountShowFS()
    {
        // Clears only when logAppDay is 2 and IsFirstPlayInDay is true.
        if(LocalAnalytic.Instance.logAppDay == 2)
        {
            if (LocalAnalytic.Instance.IsFirstPlayInDay())
            {
                PlayerPrefs.SetInt("ShowFS_2", 0);
            }
        }
    }
    public int HourShowFs
    {
        get
        {
            return PlayerPrefs.GetInt("FS_HoursShowFs",8);
        }
        set
        {
            // Values below 5 are dropped, so repeated lowering from the default of 8 stops at 5.
            if (value < 5)
                return;
            PlayerPrefs.SetInt("FS_HoursShowFs", value);
        }
    }
    

    

    public int getnumPlayerClickIAP()
    {
        return PlayerPrefs.GetInt("FS_numPlayerClickIAP", 0);
    }
    public void setnumPlayerClickIAP(int v)
    {
        PlayerPrefs.SetInt("FS_numPlayerClickIAP",v);
    }



    public void AddnumClickIap()
    {
        int numclik = this.getnumPlayerClickIAP();
        numclik ++ ;
        this.setnumPlayerClickIAP(numclik);
    }

    public void CheckHourShowFS()
    {
        // More than three clicks, meaning the fourth, takes one hour off and restarts the count.
        if(this.getnumPlayerClickIAP() > 3)
        {
            HourShowFs--;
            this.setnumPlayerClickIAP(0);
        }
    }

   public void CheckCanShowFs()
    {
        print("check");
        string value = this.getTimeWhenShowFs();
        print(value);
        // No stored show time yet means eligible.
        if (value == string.Empty)
        {
            isCanShowFS = true;
            print("true do chua vao bao gio");
        }
        else
        {
            System.DateTime FSTimeShow = System.DateTime.Parse(value);
            // The test is strictly greater: with 8 hours and a show at 10:00, 18:00 is not
            // eligible but 18:30 is, and the active flag is cleared then.
            if ((System.DateTime.Now - FSTimeShow).TotalHours > this.HourShowFs)
            {
                print("tong so gio lon hon 8");
                isCanShowFS = true;
                isActiveShowFS = false;
            }
            else
            {
                // The active flag is left alone, so an offer still within its hour keeps counting
                // down in the controller.
                isCanShowFS = false;
                print("canshow -false");
            }
        }
    }
}
