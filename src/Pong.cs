/*
 * Moves one Pong paddle sideways. When pelaaja is set, the left and right arrow keys move it;
 * otherwise a coroutine makes it follow the PongKuula ball's x position. Movement waits 1.5
 * seconds for Odotus to set saaLiikkua, and after all movement each frame, LateUpdate clamps the
 * local x to a fixed range. The computer paddle's speed drops as the stored PongHaviotPutkeen
 * count rises.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Pong : MonoBehaviour {
	public bool saaLiikkua;
	public bool pelaaja;
	public PongKuula kuula;
	
	private Transform myTransform;
	private float xPituus;
	private float vastustajanNopeus = 1f;

    public virtual void Awake() {
		myTransform = GetComponent<Transform>();
	}

    public virtual void Start() {
		// Odotus also stores the paddle's local x at that moment in xPituus, which the computer
		// paddle uses as an offset when tracking the ball.
		Invoke("Odotus", 1.5f);
		if (!pelaaja) {
			AsetaAINopeus();
			StartCoroutine(AILiike());
		}
	}
	
	public virtual void Odotus() {
		saaLiikkua = true;
		xPituus = myTransform.localPosition.x;
	}

    public virtual void Update() {
		if (!saaLiikkua) return;
		if (pelaaja) {
			if (Input.GetKey("left")) {
				LiikuVasemmalle();
			} else if (Input.GetKey("right")) {
				LiikuOikealle();
			}
		}
	}
	
    public virtual void LateUpdate() {
		if (!saaLiikkua) return;
		
		// LateUpdate runs after both Update and the coroutine have moved the paddle this frame, so
		// neither can leave it outside -2.6744 to 1.387.
		float paikka = Mathf.Clamp(myTransform.localPosition.x, -2.6744f, 1.387f);
		Vector3 paikkaVektori = myTransform.localPosition;
		paikkaVektori.x = paikka;
		myTransform.localPosition = paikkaVektori;
    }

    public virtual void AsetaAINopeus() {
		// A count of 0 or a missing key keeps speed 1, each count from 1 to 4 lowers it by 0.1,
		// and 5 or more gives 0.5. Example: 3 gives 0.7, so the paddle moves 2 × 0.7 = 1.4 units
		// per second.
		int vastuksenVaikeus = PlayerPrefs.GetInt("PongHaviotPutkeen", 0);
		if (vastuksenVaikeus == 1) vastustajanNopeus = 0.9f;
		else if (vastuksenVaikeus == 2) vastustajanNopeus = 0.8f;
		else if (vastuksenVaikeus == 3) vastustajanNopeus = 0.7f;
		else if (vastuksenVaikeus == 4) vastustajanNopeus = 0.6f;
		else if (vastuksenVaikeus >= 5) vastustajanNopeus = 0.5f;
	}
	
	public virtual IEnumerator AILiike() {
		while (!saaLiikkua) yield return null;
		while (saaLiikkua) {
			// The aim point is ball x plus half of xPituus. The paddle moves right when the aim
			// point is more than 0.1 past its x, moves left when the aim point is below its x +
			// 0.05, and holds still in the 0.05-wide band between.
			if (kuula.HaeKuulaX() + xPituus / 2 > myTransform.localPosition.x + 0.1f) {
				LiikuOikealle();
			} else if (kuula.HaeKuulaX() + xPituus / 2 < myTransform.localPosition.x + 0.05f) {
				LiikuVasemmalle();
			}
			yield return null;
		}
	}

    public virtual void LiikuOikealle() {
		if (pelaaja) {
			// The player's paddle moves 3 units per second; Translate uses local axes, so movement
			// follows the paddle's rotation.
			myTransform.Translate(new Vector3(3, 0, 0) * Time.deltaTime);
		} else {
			myTransform.Translate(new Vector3(2 * vastustajanNopeus, 0, 0) * Time.deltaTime);
		}
	}
	
    public virtual void LiikuVasemmalle() {
		if (pelaaja) {
			myTransform.Translate(new Vector3(-3, 0, 0) * Time.deltaTime);
		} else {
			myTransform.Translate(new Vector3(-2 * vastustajanNopeus, 0, 0) * Time.deltaTime);
		}
	}
}
