/*
 * Free-flying camera moved by the on-screen axes each frame while no fighter camera is active.
 */
using UnityEngine;
using CnControls;
public class cameraControle : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (!Camera.main.GetComponent<createfighter>().camfighter) {
						// The displacement is three units per frame at full stick and is not
						// scaled by deltaTime. "Vertical" moves along x, "Ver" along y, and
						// "Horizontal" moves along negative z.
						transform.position = new Vector3 (transform.position.x+CnInputManager.GetAxis ("Vertical")*3, transform.position.y + CnInputManager.GetAxis ("Ver") * 3, transform.position.z-CnInputManager.GetAxis ("Horizontal") *3);		
				}
		}
}
