/*
 * Sets Unity's time scale every frame, using the value given to CreateSlowmotion once it has been
 * called and 1 before that.
 */
using UnityEngine;

public class SlowMotion : SinglentonMonoBehaviour<SlowMotion> {

	float currentAmount;
	bool isSlowmotion;
	bool isSlowmotioning;
	float timeScale;
    float maxAmount = 5f;
    float scale;
	void Start()
	{
		isSlowmotion = false;
		isSlowmotioning = false;
	}
	public void CreateSlowmotion(float _timescale,float _scale)
	{
		print ("bat dau slow");
		isSlowmotion = true;
        maxAmount = _timescale;
        scale = _scale;
    }
	void Update()
	{
        if (isSlowmotion)
		{
            Time.timeScale = maxAmount;
        }
		else
        {
            Time.timeScale =1f;
        }
        // The physics step scales with time, so a time scale of 0.5 gives a fixed step of 0.01
        // seconds.
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
	}
}
