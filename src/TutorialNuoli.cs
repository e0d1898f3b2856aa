/*
 * Animates a sprite by cycling through spritet every valiaika seconds. Callers can move or rotate
 * it, change its sorting layer, and fade it out. AloitaVilkutus restores full opacity and, when
 * asked, schedules AloitaFadeOut four seconds later. AloitaFadeOut then runs FadeOut until alpha
 * reaches zero or animpaalla is cleared.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TutorialNuoli : MonoBehaviour {
	public Transform tr;
	public SpriteRenderer sr;
	public Sprite[] spritet;
	public float valiaika;
	private int ind = 0;
	private bool animpaalla = false;

    public virtual void Start() {
		// The first sprite is shown at once, then a new one every valiaika seconds.
		InvokeRepeating("Vilkuta", 0, valiaika);
	}

    public virtual void AloitaVilkutus(bool fadetaan) {
		// Clearing animpaalla ends any running fade and CancelInvoke drops a pending one, so the
		// arrow stays fully visible again.
		animpaalla = false;
		CancelInvoke("AloitaFadeOut");
		Color color = sr.color;
		color.a = 1f;
		sr.color = color;
		if (fadetaan) Invoke("AloitaFadeOut", 4);
	}
	
    public virtual void Vilkuta() {
		// Wrapping before indexing restarts the cycle at 0; spritet needs at least one entry.
		if (ind >= spritet.Length) ind = 0;
		sr.sprite = spritet[ind];
		ind++;
	}
	
    public virtual void Siirra(Vector2 uusiPaikka) {
		tr.position = uusiPaikka;
	}

    public virtual void Siirra(Vector3 uusiPaikka) {
		tr.position = uusiPaikka;
	}

    public virtual void Siirra(Vector2 uusiPaikka, float uusiRotationZ) {
		tr.position = uusiPaikka;
		Quaternion rotation = tr.rotation;
		// Only the z angle is kept; the x and y rotation are reset to 0.
		rotation.eulerAngles = new Vector3(0, 0, uusiRotationZ);
		tr.rotation = rotation;
	}

    public virtual void SiirraLocal(Vector3 uusipaikka) {
		tr.localPosition = uusipaikka;
	}
	
	public virtual void AloitaFadeOut() {
		StartCoroutine(FadeOut());
	}
	
	public virtual IEnumerator FadeOut() {
		animpaalla = true;
		while (sr.color.a > 0 && animpaalla) {
			Color color = sr.color;
			// Alpha drops 1.5 per second, so a fade from full opacity takes about 0.67 seconds;
			// WaitForSeconds(0) just waits for the next frame.
			color.a -= Time.deltaTime * 1.5f;
			sr.color = color;
			
			yield return new WaitForSeconds(0);
		}
		animpaalla = false;
	}

    public virtual void AsetaSortingLayer(string sortingLayer) {
		sr.sortingLayerName = sortingLayer;
	}

    public virtual string HaeSortingLayer() {
		return sr.sortingLayerName;
	}
}
