/*
 * Stores a title, help text and message type, plus a Locked flag that a context-menu command
 * clears.
 */
using UnityEngine;

public class CFX_InspectorHelp : MonoBehaviour
{
	public bool Locked;
	public string Title;
	public string HelpText;
	public int MsgType;


	#region editor
	[ContextMenu("Unlock editing")]
	void Unlock()
	{
		this.Locked = false;
	}
	#endregion
}
