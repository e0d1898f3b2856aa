// The start: does the host's part. It builds the scene in code from the scripts in src/ on the
// UnityEngine stand-in, then runs frames from typed commands read from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Esimerkki
{
	/// <summary>
	/// Names that Tulosta prints, one line each. Every name must be an object with a
	/// SpriteRenderer, which Nappi gives it, or Hae throws.
	/// </summary>
	static readonly string[] napit = { "VasenPongNappi", "OikeaPongNappi", "Vaate+", "Vaate-" };
	/// <summary>
	/// True when the previous frame already showed a finished point. Askel uses it to print each
	/// point once, on the frame the state first turns finished, and each rebuild clears it.
	/// </summary>
	static bool piste;

	public static void Main()
	{
		RakennaScene();
		string rivi;
		while ((rivi = Console.ReadLine()) != null) Suorita(rivi);
	}

	public static void RakennaScene()
	{
		// Clears all objects, timers and coroutines first. Building again, as the tests do, then
		// leaves no duplicates for GameObject.Find to hit.
		Engine.Reset();
		piste = false;
		PeliController pc = new GameObject("PeliController").AddComponent<PeliController>();
		// Four outfits, vaate0 to vaate3. VaihdaVaate wraps over this length, so one step back
		// from vaate0 gives vaate3.
		pc.vaatteet = Enumerable.Range(0, 4).Select(i => new Sprite { name = "vaate" + i }).ToArray();
		pc.hahmo = new GameObject("Hahmo").AddComponent<SpriteRenderer>();
		pc.hahmo.sprite = pc.vaatteet[0];
		// SoitaAani(i) plays aanet[i], and each source prints its object's name, so sound i shows
		// as "sound Aani" plus i.
		pc.aanet = Enumerable.Range(0, 23).Select(i => new GameObject("Aani" + i).AddComponent<AudioSource>()).ToArray();

		GameObject kuulaO = Luo("Kuula", 0, 0, 0.2f, 0.2f);
		// Collide only starts from objects that have both a Rigidbody2D and a box. That makes the
		// ball the only object that begins a collision or trigger check.
		kuulaO.AddComponent<Rigidbody2D>();
		PongKuula kuula = kuulaO.AddComponent<PongKuula>();
		kuula.aaniS = kuulaO.AddComponent<AudioSource>();
		// A paddle's position is its left edge, so its box is offset by half its width.
		Pong p1 = Luo("P1", -0.65f, -2.5f, 1.3f, 0.2f, 0.65f).AddComponent<Pong>();
		p1.pelaaja = true;
		Luo("P2", -0.65f, 2.5f, 1.3f, 0.2f, 0.65f).AddComponent<Pong>().kuula = kuula;
		Luo("Seina", -2.9f, 0, 0.4f, 8);
		Luo("Seina", 2.9f, 0, 0.4f, 8);
		// The back lines are triggers, so a ball reaching one gets OnTriggerEnter2D instead of a
		// collision.
		Luo("Takaraja1", 0, -3.3f, 8, 0.4f).GetComponent<BoxCollider2D>().isTrigger = true;
		Luo("Takaraja2", 0, 3.3f, 8, 0.4f).GetComponent<BoxCollider2D>().isTrigger = true;

		Nappi("VasenPongNappi", -1.5f, -4.5f, animTilat.tummennus, 0).AddComponent<PongMouse>().pong = p1;
		// Only the left button is given p1. The right one gets its flag alone.
		Nappi("OikeaPongNappi", 1.5f, -4.5f, animTilat.tummennus, 0).AddComponent<PongMouse>().oikeaNappi = true;
		Nappi("Vaate+", 4, 1, animTilat.tummennus2, 1);
		Nappi("Vaate-", 4, -1, animTilat.tummennus2, 2);

		// Zero width means Luo adds no box, so the arrow can never be pressed and never collides.
		GameObject nuoliO = Luo("Nuoli", 0, 4, 0, 0);
		TutorialNuoli nuoli = nuoliO.AddComponent<TutorialNuoli>();
		nuoli.tr = nuoliO.transform;
		nuoli.sr = nuoliO.AddComponent<SpriteRenderer>();
		nuoli.spritet = Enumerable.Range(0, 3).Select(i => new Sprite { name = "nuoli" + i }).ToArray();
		nuoli.valiaika = 0.5f;
		Engine.Start();
	}

	/// <summary>
	/// Luo adds a box only when leveys is above zero, centred on the position plus (siirtoX, 0).
	/// Example: P1 at x -0.65 with siirtoX 0.65 has its box centred at 0, spanning -0.65 to 0.65.
	/// </summary>
	static GameObject Luo(string nimi, float x, float y, float leveys, float korkeus, float siirtoX = 0)
	{
		GameObject o = new GameObject(nimi);
		o.transform.position = new Vector3(x, y, 0);
		if (leveys > 0) {
			BoxCollider2D laatikko = o.AddComponent<BoxCollider2D>();
			laatikko.size = new Vector2(leveys, korkeus);
			laatikko.offset = new Vector2(siirtoX, 0);
		}
		return o;
	}

	static GameObject Nappi(string nimi, float x, float y, animTilat animTila, int buttonAani)
	{
		// The 1 by 1 box lets a press at the button's position find it through Physics.ObjectAt.
		// Press and Tulosta print the colour of the SpriteRenderer.
		GameObject o = Luo(nimi, x, y, 1, 1);
		o.AddComponent<SpriteRenderer>();
		OnMousePohjassa nappi = o.AddComponent<OnMousePohjassa>();
		nappi.animTila = animTila;
		nappi.buttonAani = buttonAani;
		return o;
	}

	/// <summary>
	/// Hae returns the first object with that name, so of the two named Seina only the first is
	/// reachable. A missing object or component throws ArgumentException, which Suorita turns into
	/// a skipped line.
	/// </summary>
	public static T Hae<T>(string nimi) where T : Component
	{
		GameObject o = GameObject.Find(nimi);
		if (o == null) throw new ArgumentException("no object named " + nimi);
		T c = o.GetComponent<T>();
		if (c == null) throw new ArgumentException(nimi + " has no " + typeof(T).Name);
		return c;
	}

	public static void Suorita(string rivi)
	{
		// Runs of spaces count as one separator, and a blank line does nothing. A missing argument
		// gives IndexOutOfRangeException and a bad number FormatException; both are caught below,
		// so "wait" alone prints a skipped line instead of stopping the loop.
		string[] o = rivi.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (o.Length == 0) return;
		try {
			switch (o[0]) {
				case "wait": Aja(Luku(o[1])); break;
				case "key":
					if (o[1] != "left" && o[1] != "right") throw new ArgumentException("no key " + o[1]);
					// The key is held for exactly the frames of this Aja and cleared afterwards,
					// so it never reaches later commands.
					Input.keys.Add(o[1]);
					Aja(Luku(o[2]));
					Input.keys.Clear();
					break;
				case "touch": Kosketa(o[1], Luku(o[2])); break;
				case "press":
					// Parsing the time before MouseDown means a bad time skips the command without
					// leaving the button held.
					float aika = Luku(o[2]);
					Engine.MouseDown(Hae<Transform>(o[1]).position);
					Console.WriteLine("held " + o[1] + ": " + Hae<SpriteRenderer>(o[1]).color);
					Aja(aika);
					Engine.MouseUp();
					break;
				case "off": case "on": Hae<OnMousePohjassa>(o[1]).AsetaPaalla(o[0] == "on"); break;
				case "arrow": Nuoli(o); break;
				case "print": Tulosta(); break;
				default: Console.WriteLine("unknown command: " + o[0]); break;
			}
		} catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException) {
			Console.WriteLine("skipped '" + rivi + "': " + e.Message);
		}
	}

	/// <summary>
	/// Invariant culture makes "0.5" parse the same under every locale.
	/// </summary>
	static float Luku(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static void Aja(float sekunnit)
	{
		// Rounds to whole frames of deltaTime, with at least one. Example: wait 1.6 at 0.02 is 80
		// frames, and wait 0 still runs 1.
		int ruudut = Math.Max(1, (int)Math.Round(sekunnit / Time.deltaTime));
		for (int i = 0; i < ruudut; i++) Askel();
	}

	static void Askel()
	{
		Engine.Step();
		PongKuula kuula = Hae<PongKuula>("Kuula");
		// A point is over once the ball's game has started and its vertical speed is zero. The
		// streak is read after the frame, so it already counts this point. A streak of 0 means a
		// win, since LopetaPongWrapper zeroes it on a win and adds one on a loss.
		bool loppui = kuula.peliAlkanut && kuula.yNopeus == 0;
		if (loppui && !piste) {
			int putki = PlayerPrefs.GetInt("PongHaviotPutkeen", 0);
			Console.WriteLine("point: " + (putki == 0 ? "win" : "loss") + ", losing streak " + putki);
		}
		piste = loppui;
	}

	// A touch begins on the first frame, is held and ends on the last.
	static void Kosketa(string nimi, float sekunnit)
	{
		Vector2 paikka = Hae<Transform>(nimi).position;
		// Uses at least two frames, so Began and Ended never fall on one frame. Example: touch 0.5
		// is 25 frames: Began, 23 Stationary, then Ended.
		int ruudut = Math.Max(2, (int)Math.Round(sekunnit / Time.deltaTime));
		for (int i = 0; i < ruudut; i++) {
			TouchPhase vaihe = i == 0 ? TouchPhase.Began : i == ruudut - 1 ? TouchPhase.Ended : TouchPhase.Stationary;
			Input.touches = new[] { new Touch { position = paikka, phase = vaihe } };
			Askel();
			// The colour is printed after the first frame, once the Began touch has been handled.
			if (i == 0) Console.WriteLine("held " + nimi + ": " + Hae<SpriteRenderer>(nimi).color);
		}
		Input.touches = new Touch[0];
	}

	static void Nuoli(string[] o)
	{
		TutorialNuoli nuoli = Hae<TutorialNuoli>("Nuoli");
		switch (o[1]) {
			case "blink": nuoli.AloitaVilkutus(false); break;
			case "fade": nuoli.AloitaVilkutus(true); break;
			case "move":
				// A fourth number is optional and is passed as Siirra's second argument.
				if (o.Length > 4) nuoli.Siirra(new Vector2(Luku(o[2]), Luku(o[3])), Luku(o[4]));
				else nuoli.Siirra(new Vector2(Luku(o[2]), Luku(o[3])));
				break;
			case "move3": nuoli.Siirra(new Vector3(Luku(o[2]), Luku(o[3]), Luku(o[4]))); break;
			case "local": nuoli.SiirraLocal(new Vector3(Luku(o[2]), Luku(o[3]), Luku(o[4]))); break;
			case "layer":
				nuoli.AsetaSortingLayer(o[2]);
				Console.WriteLine("arrow layer: " + nuoli.HaeSortingLayer());
				break;
			default: Console.WriteLine("unknown arrow command: " + o[1]); break;
		}
	}

	static void Tulosta()
	{
		PongKuula kuula = Hae<PongKuula>("Kuula");
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "time {0:F2}, P1 x {1:F2}, P2 x {2:F2}",
			Time.time, Hae<Transform>("P1").position.x, Hae<Transform>("P2").position.x));
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "ball {0}, speed factor {1:F2}, losing streak {2}",
			(Vector2)kuula.transform.position, kuula.nopeusKerroin, PlayerPrefs.GetInt("PongHaviotPutkeen", 0)));
		Console.WriteLine("outfit " + Hae<SpriteRenderer>("Hahmo").sprite.name);
		foreach (string nappi in napit) Console.WriteLine("button " + nappi + " " + Hae<SpriteRenderer>(nappi).color);
		SpriteRenderer sr = Hae<SpriteRenderer>("Nuoli");
		Transform tr = Hae<Transform>("Nuoli");
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "arrow {0}, alpha {1:F2}, position {2}, rotation {3:F2}, layer {4}",
			sr.sprite?.name, sr.color.a, tr.position, tr.rotation.eulerAngles.z, sr.sortingLayerName));
	}
}
