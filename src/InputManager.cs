/*
 * Turns cross-platform button input into car and arrow control. It drives gas on the car, shows
 * and rotates the direction arrow, and reloads the scene on Reset. InputGas and OutpuGas are entry
 * points for UI buttons and also start and stop an engine sound. The car's SimpleCarController and
 * the arrow's ArrowAutoRotate come from GameManager's Car and Arrow, and Update retries these
 * lookups every frame because either may be missing at Start. Direction input hands its result to
 * other listeners by posting the OnGetDirecArrow event.
 */
using MoreMountains.CorgiEngine;
using UnityEngine;
using UnitySampleAssets.CrossPlatformInput;

public class InputManager : PersistentSingleton<InputManager>
{

    /// <summary>
    /// Assigned in Start, so it is null for code that reads it before this component's Start has
    /// run.
    /// </summary>
    public static InputManager Instance;
    public bool InDialogueZone = false;

    protected SimpleCarController _Car;
    protected ArrowAutoRotate _AutoArrowRotate;
    AudioSource _GasSound;

    public virtual void Start ()
    {
        Instance = this;
        InDialogueZone = false;


        if (PersistentSingleton<GameManager>.Instance.Car != null)
        {
            _Car = PersistentSingleton<GameManager>.Instance.Car.GetComponent<SimpleCarController>();
        }

        if (PersistentSingleton<GameManager>.Instance.Arrow != null)
        {
            _AutoArrowRotate = PersistentSingleton<GameManager>.Instance.Arrow.GetComponentInChildren<ArrowAutoRotate>();
        }
    }

	public void  Update ()
	{
		// Retried every frame until GameManager.Car exists; until then, gas handling below is
		// skipped.
		if (_Car == null && PersistentSingleton<GameManager>.Instance.Car != null)
        {
            _Car = PersistentSingleton<GameManager>.Instance.Car.GetComponent<SimpleCarController>();
        }
        else
        {
           
        }


        // Searches the arrow's children here. The fallback at the end of Update searches only the
        // Arrow object itself.
        if (_AutoArrowRotate == null && PersistentSingleton<GameManager>.Instance.Arrow != null)
        {
            _AutoArrowRotate = PersistentSingleton<GameManager>.Instance.Arrow.GetComponentInChildren<ArrowAutoRotate>();
        }


        // The lookups above run before this check, so caching keeps working while the game is
        // paused; only input handling stops.
        if (PersistentSingleton<GameManager>.Instance.pause)
            return;

        // Pressing gas also switches the game to the gameplay state. Gas is ignored until _Car
        // is found.
        if (CrossPlatformInputManager.GetButtonDown("gas") && _Car != null)
        {
            _Car.setGasing(true);
            PersistentSingleton<GameManager>.Instance.gameState = GameState.gameplay;
        }
        
        if (CrossPlatformInputManager.GetButtonUp("gas") && _Car != null)
        {
            _Car.setGasing(false);
        }

        // Pressing Direc shows the arrow and starts rotation. Releasing it hides the arrow and
        // posts OnGetDirec's result as OnGetDirecArrow. Both wait until the arrow's rotator is found.
        if (CrossPlatformInputManager.GetButtonDown("Direc") && _AutoArrowRotate != null)
        {
            if (PersistentSingleton<GameManager>.Instance.ArrowFollowCar == false)
            {
                PersistentSingleton<GameManager>.Instance.ArrowFollowCar = true;
            }
            PersistentSingleton<GameManager>.Instance.Arrow.SetActive(true);
            _AutoArrowRotate.SetisActive(true);
            _AutoArrowRotate.gameObject.SetActive(true);
        }
        
        if (CrossPlatformInputManager.GetButtonUp("Direc") && _AutoArrowRotate != null)
        {
            PersistentSingleton<GameManager>.Instance.Arrow.SetActive(false);
            _AutoArrowRotate.SetisActive(false);
            _AutoArrowRotate.gameObject.SetActive(false);
            this.PostEvent(EventID.OnGetDirecArrow, _AutoArrowRotate.OnGetDirec());
        }

        // Needs no cached component, so Reset works even before the car or arrow is found.
        if (CrossPlatformInputManager.GetButtonDown("Reset"))
            PersistentSingleton<GameManager>.Instance.LoadCurrentScene();

        // Fallback lookup on the Arrow object itself, used when the child search above found
        // nothing.
        if (_AutoArrowRotate == null)
        {
            if (PersistentSingleton<GameManager>.Instance.Arrow != null)
                _AutoArrowRotate = PersistentSingleton<GameManager>.Instance.Arrow.GetComponent<ArrowAutoRotate>();
            else return;
        }
	}

    public virtual void Nhay()
    {
        print("GASSSSSSSSSSSSSSSSSSSS");
        _Car.setGasing(true);
        PersistentSingleton<GameManager>.Instance.gameState = GameState.gameplay;
    }

    #region UIinput

    public void InputGas()
    {
        // Gas is ignored once the car's controller reports death; this check is skipped if Car has
        // no SimpleCarController.
        if (PersistentSingleton<GameManager>.Instance.Car.GetComponent<SimpleCarController>() != null)
            if (PersistentSingleton<GameManager>.Instance.Car.GetComponent<SimpleCarController>().GetIsDeath())
                return;

        if (SinglentonMonoBehaviour<StorageLocal>.instance._sound)
        {
            // The returned AudioSource is kept so OutpuGas can stop this same sound; it is only
            // assigned when sound is enabled in StorageLocal.
            _GasSound = SoundManager.PlaySFX("SportbikeMotor", false, 0.25f, 0.5f, 0.5f, Vector3.zero, null, SoundDuckingSetting.DoNotDuck, 0f, 1f);
        }
        _Car.setGasing(true);
    }

    public void OutpuGas()
    {
        if (PersistentSingleton<GameManager>.Instance.Car.GetComponent<SimpleCarController>() != null)
            if (PersistentSingleton<GameManager>.Instance.Car.GetComponent<SimpleCarController>().GetIsDeath())
                return;
 
        if (SinglentonMonoBehaviour<StorageLocal>.instance._sound)
        {
            // Stops the sound only while the sound setting is on.
            SoundManager.StopSFXObject(_GasSound);
        }
        _Car.setGasing(false);
    }



    #endregion
}
