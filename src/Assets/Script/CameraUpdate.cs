/*
 * Animates or snaps one orthographic camera between a wide view (size 2.7 at the origin) and a
 * zoomed view, with all state held in static fields. setUpdateZoom or setUpdateNormal loads a step
 * count and offsets and raises sizeChange. FixedUpdate then applies one equal slice per physics
 * step until updateCount reaches 0. setZoom and setNormal jump straight to the end state instead.
 * Every static method uses camera2, so Start must have run first.
 */
using UnityEngine;

public class CameraUpdate : MonoBehaviour {
	
	public static float upScaleSize=2.7f;

	public static Camera 		camera2;
	public static Vector3		cameraPosition;
	public static float 		cameraSize;
	public static bool			sizeChange;
	
	public static bool			isUpscale;
	
	public static float			updatePositionX;
	public static float			updatePositionY;
	
	public static int 			updateCount;
	public static int 			updateCountM;

	// Use this for initialization
	void Start () {
		cameraPosition = new Vector3( 0, 0, -10);
		
		cameraSize = 2.7f;
		camera2 = GetComponent<Camera>();
	}
	
	void FixedUpdate () {
		if (sizeChange) {
			updateCount--;

			// Each step changes the size by (2.7 - upScaleSize)/updateCountM. With the defaults
			// 100 and 1.7 that is 0.01, so after 100 steps the size goes from 2.7 to 1.7 and y
			// climbs 1.17 in total. Steps are added to the current camera values, so they only
			// land on the target if the transition began at the opposite end state.
			cameraPosition = camera2.transform.position;
			if (isUpscale) {	// 拡大
				camera2.orthographicSize -= (2.7f - upScaleSize)/updateCountM;
				cameraPosition.x += updatePositionX/updateCountM;
				cameraPosition.y += updatePositionY/updateCountM;
				
			} else {			// 切り替え
				
				camera2.orthographicSize += (2.7f - upScaleSize)/updateCountM;
				cameraPosition.x -= updatePositionX/updateCountM;
				cameraPosition.y -= updatePositionY/updateCountM;

			}
			camera2.transform.position = cameraPosition;

			
			if (updateCount == 0) {
				sizeChange = false;
			}
			
		}
	}
	
	public static void setUpdateZoom(int _updateCount=100, float _upScaleSize=1.7f, float _updatePositionX = 0, float _updatePositionY = 1.17f){
		updateCount = updateCountM = _updateCount;
		upScaleSize = _upScaleSize;
		updatePositionX = _updatePositionX;
		updatePositionY = _updatePositionY;
		sizeChange = true;
		
		isUpscale = true;
	}
	
	public static void setUpdateNormal(int _updateCount=100, float _upScaleSize=1.7f, float _updatePositionX = 0, float _updatePositionY = 1.17f){
		updateCount = updateCountM = _updateCount;
		upScaleSize = _upScaleSize;
		updatePositionX = _updatePositionX;
		updatePositionY = _updatePositionY;
		sizeChange = true;
		
		isUpscale = false;
	}
	
	public static void setZoom(){
		cameraPosition = new Vector3(0, 1.17f, -10);
		cameraSize = 1.7f;
		sizeChange = false;
		camera2.transform.position = cameraPosition;
		camera2.orthographicSize = cameraSize;
	}
	public static void setNormal(){
		cameraPosition = new Vector3( 0, 0, -10);
		
		cameraSize = 2.7f;
		sizeChange = false;
		camera2.transform.position = cameraPosition;
		camera2.orthographicSize = cameraSize;
	}
}
