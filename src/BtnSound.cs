/*
 * Shows and applies the sound setting stored in StorageLocal. Start applies the saved flag, and
 * CheckSound flips the flag and applies it the same way. On sets music and effects volume to 1 and
 * shows the on sprite; off sets both to 0 and shows the off sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnSound : MonoBehaviour
{

    public Sprite ImgOFF;
    public Sprite ImgOn;
    public Image ImgSound;
    // Use this for initialization
    void Start()
    {
        if (SinglentonMonoBehaviour<StorageLocal>.instance._sound)
        {
             ImgSound.sprite = ImgOn;
            SoundManager.SetVolume(1);
            SoundManager.SetVolumeSFX(1);
        }
        else
        {
           ImgSound.sprite = ImgOFF;
            SoundManager.SetVolume(0);
            SoundManager.SetVolumeSFX(0);
        }
    }
    public void CheckSound()
    {
        // The flag is toggled first so the branches below apply the new value.
        SinglentonMonoBehaviour<StorageLocal>.instance._sound = !SinglentonMonoBehaviour<StorageLocal>.instance._sound;

        if (SinglentonMonoBehaviour<StorageLocal>.instance._sound)
        {
            print(SinglentonMonoBehaviour<StorageLocal>.instance._sound);
            ImgSound.sprite = ImgOn;
            SoundManager.SetVolume(1);
            SoundManager.SetVolumeSFX(1);
        }
        else
        {
            ImgSound.sprite = ImgOFF;
            SoundManager.SetVolume(0);
            SoundManager.SetVolumeSFX(0);
        }
    }
}
