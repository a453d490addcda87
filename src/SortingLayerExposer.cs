/*
 * Copies SortingLayerName and SortingOrder onto the object's MeshRenderer once, in Awake, so the
 * values set on this component decide where it draws.
 */
using UnityEngine;

/// <summary>
/// Sorting layer exposer.
/// </summary>
public class SortingLayerExposer : MonoBehaviour
{
	public int SortingOrder=0;
	public string SortingLayerName="Default";
    private void Awake()
    {
		gameObject.GetComponent<MeshRenderer>().sortingLayerName = SortingLayerName;
        gameObject.GetComponent<MeshRenderer>().sortingOrder = SortingOrder;
    }
}
