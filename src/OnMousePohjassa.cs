/*
 * Makes a sprite act as a button that repeats its action while held. A press darkens the sprite
 * according to animTila and starts a coroutine that calls Tapahtuma again and again, faster each
 * time, until release stops it and restores the color. Tapahtuma calls pc.VaihdaVaate with +1 or
 * -1 for objects named Vaate+ or Vaate-, and it plays the configured click sound on every call.
 * All steps are virtual, and PongMouse calls OnMouseDown and OnMouseUp directly for touches.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class OnMousePohjassa : MonoBehaviour {
	
	private string nimi;
	private Color alkuVari;
	private SpriteRenderer sRend;
	private PeliController pc;
	
	public int buttonAani = 1;
	public bool soitaAani = true;
	
	public animTilat animTila;
	
	private bool inited = false;
	private bool pohjassa = false;
	private bool paalla = true;

    public virtual void Awake() {
		// Init can also run first from AsetaPaalla, so the inited flag keeps it from running twice
		// and overwriting alkuVari with an already greyed color.
		if (!inited) Init();
	}

    public virtual void Init() {
		pc = GameObject.Find("PeliController").GetComponent<PeliController>();
		nimi = gameObject.name;
		sRend = GetComponent<SpriteRenderer>();
		alkuVari = sRend.color;
		inited = true;
	}
	
    public virtual void OnMouseDown() {
		if (!paalla) return;
		TummennusAnimaatio();
		// Started by name so OnMouseUp can stop it with StopCoroutine(string), which only works
		// for coroutines started by string.
		StartCoroutine("AloitaPohjassa");
	}
	
	public virtual IEnumerator AloitaPohjassa() {
		// Keeps a second press from starting a parallel loop while one is running.
		if (pohjassa) yield break;
		pohjassa = true;
		
		// The wait is 1/factor seconds, and the factor grows by 1.4 per step up to 12. That gives
		// waits of about 0.47 s, 0.33 s and 0.24 s, then shorter ones down to a floor of about
		// 0.083 s.
		float nopeustumisKerroin = 2.15f;
		
		while (pohjassa) {
			// The first call happens at once on press, before any wait.
			Tapahtuma();
			yield return new WaitForSeconds(1 / nopeustumisKerroin);
			nopeustumisKerroin = Mathf.Clamp(nopeustumisKerroin * 1.4f, 0, 12);
		}
	}
	
	public virtual void Tapahtuma() {
		if (nimi == "Vaate+") {
			pc.VaihdaVaate(1);
		} else if (nimi == "Vaate-") {
			pc.VaihdaVaate(-1);
		}
		AanenSoitto();
	}

    public virtual void OnMouseUp() {
		// This runs even when the button is disabled, so a hold that began before
		// AsetaPaalla(false) still ends.
		StopCoroutine("AloitaPohjassa");
		pohjassa = false;
		if (!paalla) return;
		MuutaTummennusAlkuun();
	}
	
    public virtual void AanenSoitto() {
		// Values of buttonAani outside 1 to 4 play nothing; the unbraced else-if chain sits
		// entirely inside the soitaAani check.
		if (soitaAani)
			if (buttonAani == 1) pc.SoitaAani(3);
			else if (buttonAani == 2) pc.SoitaAani(4);
			else if (buttonAani == 3) pc.SoitaAani(9);
			else if (buttonAani == 4) pc.SoitaAani(22);
	}
	
    public virtual void TummennusAnimaatio() {
		if (animTila == animTilat.tummennus)
			sRend.color = new Color(0.5f, 0.5f, 0.5f, 0.8f);
		else if (animTila == animTilat.tummennus2)
			sRend.color = new Color(0.59f, 0.59f, 0.59f, 1f);
	}
	
    public virtual void MuutaTummennusAlkuun() {
		if (animTila == animTilat.tummennus || animTila == animTilat.tummennus2)
			sRend.color = alkuVari;
	}
	
    public virtual void AsetaPaalla(bool _paalla) {
		if (!inited) Init();
		paalla = _paalla;
		// A disabled button gets a fixed grey and ignores presses; re-enabling restores alkuVari
		// even if the button was darkened at that moment.
		if (!paalla)
			sRend.color = new Color(0.74f, 0.74f, 0.74f, 1f);
		else
			sRend.color = alkuVari;
	}
}
