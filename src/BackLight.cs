/*
 * Fades a light sprite. It brightens while Jump is held, or while the car is driving and steering
 * toward this side; otherwise it fades toward darkAlpha.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
public class BackLight : MonoBehaviour {
	public RCCCarControllerV2 targetCar;
	SpriteRenderer sprender;
	public bool isRight;
	public Color currentColor;
	public float darkAlpha;
	void Start () {
		if (targetCar == null) {
			targetCar = transform.root.GetComponent<RCCCarControllerV2>();
		}
		sprender = GetComponent<SpriteRenderer>();
		currentColor = sprender.color;
		// The light starts fully transparent. At night, darkAlpha takes the user's saved brake
		// alpha; by day it keeps its inspector value.
		currentColor.a = 0;
		sprender.color = currentColor;
		if (!Main.Sington().GetUserData().isDayTime) {
			darkAlpha = Main.Sington().GetUserData().nightTimeBrakeAlpha;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// When a car is assigned but cannot be controlled, input is ignored and the light fades
		// out.
		if ((targetCar!=null && !targetCar.canControl)) {
		} else {
			if (CrossPlatformInputManager.GetButton("Jump")) {
				ToggleLight (true);
				return;
			} else if (CrossPlatformInputManager.GetAxis("Vertical") != 0) {
				if (isRight) {
					if (CrossPlatformInputManager.GetAxis("Horizontal") > 0) {
						ToggleLight (true);	
						return;
					}	
				} else {
					if (CrossPlatformInputManager.GetAxis("Horizontal") < 0) {
						ToggleLight (true);	
						return;
					}	
				}
			}	
		}
		ToggleLight (false);
	}
	void ToggleLight (bool lightFlag) {
		currentColor = sprender.color;
		if (lightFlag) {
			// A lerp factor of 5 * deltaTime closes about a twelfth of the remaining gap each
			// frame at 60 fps, which gives an exponential fade.
			currentColor.a = Mathf.Lerp (currentColor.a, 1, 5 * Time.deltaTime );
		} else {
			currentColor.a = Mathf.Lerp (currentColor.a, darkAlpha, 5 * Time.deltaTime );
		}
		sprender.color = currentColor;
	}
}
