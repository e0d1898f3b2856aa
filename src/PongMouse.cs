/*
 * Turns touches on the two on-screen Pong buttons into paddle movement. Only the instance with
 * oikeaNappi false does any work. It finds both OnMousePohjassa buttons, raycasts every touch each
 * frame, and moves the paddle while a touch rests on a button. It also forwards touch begin and
 * end to the buttons for their pressed look and sound.
 */
using UnityEngine;

[System.Serializable]
public class PongMouse : MonoBehaviour {
	public bool oikeaNappi;
	public Pong pong;
	public OnMousePohjassa vasOnMouse;
	public OnMousePohjassa oikOnMouse;
	
	private int liikkuu = 0;

    public virtual void Awake() {
		if (oikeaNappi) return;
		
		vasOnMouse = GetComponent<OnMousePohjassa>();
		// The right button is found by object name, so an object named OikeaPongNappi must exist
		// when this Awake runs.
		oikOnMouse = GameObject.Find("OikeaPongNappi").GetComponent<OnMousePohjassa>();
	}

    public virtual void Update() {
		if (oikeaNappi) return;

		if (Input.touches.Length > 0) {
			for (int i = 0; i < Input.touchCount; i++) {
				Touch touch = Input.GetTouch(i);
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				// Physics.Raycast hits only 3D colliders, so the buttons need 3D colliders, not 2D
				// ones.
				if (Physics.Raycast(ray, out RaycastHit hit)) {
					string nappi = hit.transform.name;
					
					if (nappi == "VasenPongNappi") {
						// The paddle moves every frame a touch is on a button, in every touch
						// phase, so two touches on the same button move it twice as fast.
						pong.LiikuVasemmalle();
					} else if (nappi == "OikeaPongNappi") {
						pong.LiikuOikealle();
					}
					
					if (touch.phase == TouchPhase.Began) {
						if (nappi == "VasenPongNappi") vasOnMouse.OnMouseDown();
						else if (nappi == "OikeaPongNappi") oikOnMouse.OnMouseDown();
					}
					
					if (touch.phase == TouchPhase.Ended) {
						if (nappi == "VasenPongNappi") vasOnMouse.OnMouseUp();
						else if (nappi == "OikeaPongNappi") oikOnMouse.OnMouseUp();
					}
				}
			}
		}
	}
}
