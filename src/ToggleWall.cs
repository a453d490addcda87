/*
 * Mirrors the stored "ishaswall" preference onto a toggle and its checkmark on start and on
 * re-enable; a user change goes to GameManager and is logged with the current level.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleWall : MonoBehaviour {

	public Toggle m_Toggle;
	public Image CheckMark;

	void Start () {
		SetCheckMark ();
	}

	void SetCheckMark()
	{
		// A missing key returns the default 1, so the wall counts as on until 0 is stored.
		if (PlayerPrefs.GetInt ("ishaswall", 1) == 0)
			m_Toggle.isOn = false;
		else
			m_Toggle.isOn = true;
		CheckMark.enabled = m_Toggle.isOn;
	}

	void OnEnable(){
		SetCheckMark ();
	}

	public void ToggleValueChanged()
	{
		GameManager.Instance.hasWallOnBridge (m_Toggle.isOn);
		if (m_Toggle.isOn)
			FBManager.Instance.FollowCheckWall ("Wall:" + StorageLocal.instance.GetCurrentLevel () + "_true");
		else
			FBManager.Instance.FollowCheckWall ("Wall:" + StorageLocal.instance.GetCurrentLevel () + "_false");
		SetCheckMark();
	}
}
