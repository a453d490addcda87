/*
 * Static physics helpers that estimate collision damage for 3D and 2D contacts, test layer-mask
 * membership and give a direction's signed angle.
 */
using UnityEngine;

public class PhysicsUtils : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public static float GetDamageByCollision(Collision collision){
		return collision.relativeVelocity.magnitude * collision.impulse.magnitude * 5;
	}

	public static float GetDamageByCollision(Collision2D collision){
		return collision.relativeVelocity.magnitude * 5;
	}

	public static bool LayerIsInLayerMask(int layer, LayerMask layerMask){
		// True when OR-ing the layer's bit leaves the mask unchanged, meaning the bit was already
		// set; layer 3 checks the bit of value 8.
		return layerMask == (layerMask | (1 << layer));
	}

	internal static float GetSignedAngle(Vector2 direction) {
	    Vector2 vector1 = direction;
	    Vector3 vector2 = Quaternion.Euler(0, 0, 0) * Vector3.up;
	    float angle1 = Mathf.Atan2(vector1.y, vector1.x) * Mathf.Rad2Deg;
	    float angle2 = Mathf.Atan2(vector2.y, vector2.x) * Mathf.Rad2Deg;
        // The reference is straight up at 90 degrees, so a rightward direction (1,0) at 0 degrees
        // gives 90.
        return Mathf.DeltaAngle(angle1, angle2);
	}
}
