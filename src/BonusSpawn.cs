/*
 * Marks this position with a small yellow editor gizmo sphere, drawn only when the camera
 * rendering it is the main camera.
 */
using UnityEngine;

public class BonusSpawn : MonoBehaviour {

	void OnDrawGizmos(){
		if(Camera.current == Camera.main){
			Gizmos.color = Color.yellow;
			Gizmos.DrawSphere(transform.position,0.08f);
		}
	}
}
