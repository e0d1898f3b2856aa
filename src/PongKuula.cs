/*
 * Moves the Pong ball with Rigidbody2D.MovePosition, using kulma as horizontal speed and yNopeus
 * times nopeusKerroin as vertical speed, starting 5 seconds after Start. Hitting P1 or P2 sends
 * the ball up or down at a new random angle and slightly faster, and walls mirror its horizontal
 * motion. Entering Takaraja1 or Takaraja2 reports the result to PeliController and parks the ball
 * at the origin. Pong reads the ball's x through HaeKuulaX.
 */
using UnityEngine;

[System.Serializable]
public class PongKuula : MonoBehaviour {
	public AudioSource aaniS;
	public float kulma = 0f;
	public float yNopeus = 2f;
	public float nopeusKerroin = 1f;
	public bool peliAlkanut = false;
	
	private Transform myTransform;
	private Rigidbody2D rig;

    public virtual void Awake() {
		myTransform = GetComponent<Transform>();
		rig = GetComponent<Rigidbody2D>();
	}
	
    public virtual void Start() {
		Invoke("AloitaPeli", 5f);
	}
	
	public virtual void AloitaPeli() {
		peliAlkanut = true;
	}

    public virtual void FixedUpdate() {
		if (peliAlkanut) {
			// Example: with kulma 2, yNopeus 4 and nopeusKerroin 1.1, the ball moves (2, 4.4)
			// units per second, split into one step per physics tick.
			rig.MovePosition(rig.position + new Vector2(kulma, yNopeus * nopeusKerroin) * Time.fixedDeltaTime);
		}
	}

    public virtual void OnCollisionEnter2D(Collision2D cInfo) {
		if (cInfo.gameObject.name == "P1") {
			yNopeus = 4f;
			kulma = Random.Range(-3f, 3f);
			// nopeusKerroin grows by 0.05 per paddle hit only while it is below 2.1, so starting
			// from 1 it stops growing after about 22 hits.
			if (nopeusKerroin < 2.1f) nopeusKerroin += 0.05f;
			aaniS.Play();
			
			// If the ball is already below P1's center, it is placed 0.05 above that center before
			// it moves upward.
			if (myTransform.position.y < cInfo.gameObject.transform.position.y) {
				float y = cInfo.gameObject.transform.position.y + 0.05f;
				myTransform.position = new Vector3(myTransform.position.x, y, 0);
			}
		} else if (cInfo.gameObject.name == "P2") {
			yNopeus = -4f;
			kulma = Random.Range(-3f, 3f);
			if (nopeusKerroin < 2.1f) nopeusKerroin += 0.05f;
			aaniS.Play();
			
			if (myTransform.position.y > cInfo.gameObject.transform.position.y) {
				float y = cInfo.gameObject.transform.position.y - 0.05f;
				myTransform.position = new Vector3(myTransform.position.x, y, 0);
			}
		} else if (cInfo.gameObject.name == "Seina") {
			kulma *= -1;
			aaniS.Play();
		}
	}
	
    public virtual void OnTriggerEnter2D(Collider2D tInfo) {
		if (tInfo.gameObject.name == "Takaraja1" || tInfo.gameObject.name == "Takaraja2") {
			if (tInfo.gameObject.name == "Takaraja1") {
				// Takaraja1 passes false and Takaraja2 passes true to LopetaPongWrapper.
				GameObject.Find("PeliController").GetComponent<PeliController>().LopetaPongWrapper(false);
			} else if (tInfo.gameObject.name == "Takaraja2") {
				GameObject.Find("PeliController").GetComponent<PeliController>().LopetaPongWrapper(true);
			}
			// Zeroing both speeds parks the ball; peliAlkanut stays true, so FixedUpdate keeps
			// calling MovePosition with a zero step.
			yNopeus = 0;
			kulma = 0;
			myTransform.position = new Vector3(0, 0, 0);
		}
	}

    public virtual float HaeKuulaX() {
		return myTransform.localPosition.x;
	}
}
