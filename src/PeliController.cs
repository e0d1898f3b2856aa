using UnityEngine;

[System.Serializable]
public class PeliController : MonoBehaviour {
	public Sprite[] vaatteet;
	public SpriteRenderer hahmo;
	public AudioSource[] aanet;
	
	private int vaateInd = 0;

	public virtual void VaihdaVaate(int suunta) {
		// Steps through the outfits and wraps at both ends.
		vaateInd = (vaateInd + suunta + vaatteet.Length) % vaatteet.Length;
		hahmo.sprite = vaatteet[vaateInd];
	}
	
	public virtual void SoitaAani(int i) {
		aanet[i].Play();
	}
	
	public virtual void LopetaPongWrapper(bool voitto) {
		// The loss streak slows the AI paddle of the next game (Pong.AsetaAINopeus).
		if (voitto) PlayerPrefs.SetInt("PongHaviotPutkeen", 0);
		else PlayerPrefs.SetInt("PongHaviotPutkeen", PlayerPrefs.GetInt("PongHaviotPutkeen", 0) + 1);
	}
}
