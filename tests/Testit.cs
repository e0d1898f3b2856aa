// Tests through the example's scene, on the stand-in's frame loop; each test has its own PlayerPrefs file.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so each test gets its own prefs file, output capture
/// and rebuilt scene. Engine, Console and the environment variable are shared statics, which is why
/// parallel runs are turned off.
/// </summary>
public class Testit : IDisposable
{
	/// <summary>
	/// GetTempFileName creates an empty file, which PlayerPrefs reads as having no keys, so the
	/// streak starts at its default of 0.
	/// </summary>
	readonly string prefs = Path.GetTempFileName();
	readonly StringWriter ulos = new StringWriter();

	public Testit()
	{
		// Set before the scene is built, so anything reading PlayerPrefs at Awake or Start uses
		// this file.
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		Console.SetOut(ulos);
		Esimerkki.RakennaScene();
	}

	public void Dispose() => File.Delete(prefs);

	static void Aja(params string[] komennot)
	{
		foreach (string k in komennot) Esimerkki.Suorita(k);
	}

	static Transform T(string nimi) => Esimerkki.Hae<Transform>(nimi);
	static PongKuula Kuula => Esimerkki.Hae<PongKuula>("Kuula");
	static string Vaate => Esimerkki.Hae<SpriteRenderer>("Hahmo").sprite.name;
	static Color Vari(string nimi) => Esimerkki.Hae<SpriteRenderer>(nimi).color;
	/// <summary>
	/// Counts occurrences by splitting the whole output: three "sound Aani3" lines give four
	/// pieces, so 3.
	/// </summary>
	int Kertaa(string teksti) => ulos.ToString().Split(teksti).Length - 1;

	/// <summary>
	/// Calls the ball's handler directly, with no frame run and no overlap needed.
	/// </summary>
	static void Osuma(string nimi) => Kuula.OnCollisionEnter2D(new Collision2D { gameObject = GameObject.Find(nimi) });

	// Job 1
	[Fact]
	public void PelaajanMailaLiikkuuNuolillaJaPysyyKentalla()
	{
		// 80 frames pass before the key. Then 25 frames of left move P1 from -0.65 to -2.15, and a
		// longer hold stops it at -2.6744.
		Aja("wait 1.6", "key left 0.5");
		Assert.Equal(-2.15f, T("P1").position.x, 3);
		Aja("key left 1");
		Assert.Equal(-2.6744f, T("P1").position.x, 4);
	}

	// Job 2
	[Fact]
	public void AIMailaSeuraaKuulaa()
	{
		T("Kuula").position = new Vector3(-2, 0, 0);
		Aja("wait 3");
		Assert.InRange(T("P2").position.x, -2.45f, -2.35f);
	}

	// Job 3
	[Fact]
	public void KuulaLahteeViiveellaJaKimpoaaMailastaJaSeinasta()
	{
		// After 245 frames the ball is still at y 0.
		Aja("wait 4.9");
		Assert.Equal(0, T("Kuula").position.y);
		T("Kuula").position = new Vector3(0, -2.3f, 0);
		Kuula.yNopeus = -2;
		Aja("wait 0.2");
		Assert.Equal(4, Kuula.yNopeus);
		Assert.Equal(1.05f, Kuula.nopeusKerroin, 4);
		Assert.Equal(1, Kertaa("sound Kuula"));
		T("Kuula").position = new Vector3(2.55f, 0, 0);
		Kuula.kulma = 3;
		Aja("wait 0.1");
		Assert.Equal(-3, Kuula.kulma);
	}

	// Job 3
	[Fact]
	public void PisteTakarajallaTallentaaHaviotPutken()
	{
		Aja("wait 5");
		// The ball is placed just short of the lower back line, moving toward it, so the next 0.5
		// s reaches the trigger.
		T("Kuula").position = new Vector3(2, -2.8f, 0);
		Kuula.yNopeus = -4;
		Aja("wait 0.5");
		Assert.Equal(1, PlayerPrefs.GetInt("PongHaviotPutkeen", 0));
		Assert.Contains("point: loss, losing streak 1", ulos.ToString());
		T("Kuula").position = new Vector3(2, 2.8f, 0);
		Kuula.yNopeus = 4;
		Aja("wait 0.5");
		Assert.Equal(0, PlayerPrefs.GetInt("PongHaviotPutkeen", 0));
		Assert.Contains("point: win, losing streak 0", ulos.ToString());
	}

	// Job 4
	[Fact]
	public void KosketusPongNappiinLiikuttaaJaTummentaa()
	{
		// The colour printed after the Began frame is the pressed shade. After Ended the button is
		// white again.
		Aja("wait 1.6", "touch VasenPongNappi 0.5");
		Assert.Equal(-2.15f, T("P1").position.x, 3);
		Assert.Contains("held VasenPongNappi: (0.50, 0.50, 0.50, 0.80)", ulos.ToString());
		Assert.Equal(Color.white, Vari("VasenPongNappi"));
		Aja("touch OikeaPongNappi 0.5");
		Assert.Equal(-0.65f, T("P1").position.x, 3);
	}

	// Job 5
	[Fact]
	public void VaatePlusPohjassaVaihtaaVaatettaToistuvasti()
	{
		// Held for 1 s, Vaate+ steps three times from vaate0 to vaate3, each step playing Aani3.
		Aja("press Vaate+ 1");
		Assert.Equal("vaate3", Vaate);
		Assert.Equal(3, Kertaa("sound Aani3"));
	}

	// Job 6
	[Fact]
	public void NuoliVilkkuuJaHaipuu()
	{
		Aja("wait 0.1");
		Assert.Equal("nuoli0", Esimerkki.Hae<SpriteRenderer>("Nuoli").sprite.name);
		Aja("wait 0.5");
		Assert.Equal("nuoli1", Esimerkki.Hae<SpriteRenderer>("Nuoli").sprite.name);
		Aja("arrow fade", "wait 5");
		Assert.True(Vari("Nuoli").a <= 0);
		Aja("arrow move 1 2 90", "arrow layer UI");
		Assert.Equal(90, T("Nuoli").rotation.eulerAngles.z);
		Assert.Equal("UI", Esimerkki.Hae<TutorialNuoli>("Nuoli").HaeSortingLayer());
	}

	/// <summary>
	/// The rows fit 2 minus 0.2 per lost point, never going below 1.
	/// </summary>
	[Theory]
	[InlineData(0, 2f)]
	[InlineData(1, 1.8f)]
	[InlineData(4, 1.2f)]
	[InlineData(5, 1f)]
	[InlineData(8, 1f)]
	public void AINopeusHaviotPutkesta(int putki, float nopeus)
	{
		PlayerPrefs.SetInt("PongHaviotPutkeen", putki);
		// Rebuilt after the streak is written, because the constructor's scene was built while the
		// file was empty.
		Esimerkki.RakennaScene();
		T("Kuula").position = new Vector3(2.5f, 0, 0);
		Aja("wait 1.6");
		float x = T("P2").position.x;
		Aja("wait 0.5");
		Assert.Equal(nopeus, (T("P2").position.x - x) / 0.5f, 2);
	}

	[Fact]
	public void OikeaRajaPitaaMailan()
	{
		Aja("wait 1.6", "key right 3");
		Assert.Equal(1.387f, T("P1").position.x, 4);
	}

	[Fact]
	public void NopeusKerroinLakkaaKasvamasta()
	{
		// 23 hits on P1 bring the factor to its cap of 2.15, and a hit on P2 does not raise it
		// further.
		for (int i = 0; i < 23; i++) Osuma("P1");
		Assert.Equal(2.15f, Kuula.nopeusKerroin, 3);
		Osuma("P2");
		Assert.Equal(2.15f, Kuula.nopeusKerroin, 3);
	}

	[Fact]
	public void MailanOhittanutKuulaSiirretaanTakaisin()
	{
		T("Kuula").position = new Vector3(0, -2.6f, 0);
		Osuma("P1");
		Assert.Equal(-2.45f, T("Kuula").position.y, 4);
		T("Kuula").position = new Vector3(0, 2.6f, 0);
		Osuma("P2");
		Assert.Equal(2.45f, T("Kuula").position.y, 4);
		Assert.Equal(-4, Kuula.yNopeus);
	}

	[Fact]
	public void VaateKiertaaMolempiinSuuntiin()
	{
		Aja("press Vaate- 0.1");
		Assert.Equal("vaate3", Vaate);
		Assert.Equal(1, Kertaa("sound Aani4"));
		Aja("press Vaate+ 0.1");
		Assert.Equal("vaate0", Vaate);
	}

	[Fact]
	public void ToistoNopeutuuJaLoppuuKunNappiVapautetaan()
	{
		Engine.MouseDown(T("Vaate+").position);
		int[] ruudut = new int[5];
		// ruudut[n] records the frame on which the (n+1)th Aani3 sound appears. The loop runs
		// until the fifth sound.
		for (int n = 1; n < 5; ) {
			Engine.Step();
			if (Kertaa("sound Aani3") > n) ruudut[n++] = Engine.frame;
		}
		// Each gap between repeats must be shorter than the one before, counting the first gap
		// from frame 0.
		Assert.True(ruudut[2] - ruudut[1] < ruudut[1] && ruudut[3] - ruudut[2] < ruudut[2] - ruudut[1]);
		Engine.MouseUp();
		Aja("wait 2");
		Assert.Equal(5, Kertaa("sound Aani3"));
	}

	[Fact]
	public void VilkutusPysayttaaHaipumisen()
	{
		Aja("arrow fade", "wait 4.2");
		Assert.True(Vari("Nuoli").a < 1);
		Aja("arrow blink", "wait 1");
		Assert.Equal(1, Vari("Nuoli").a);
	}

	[Fact]
	public void PoisPaaltaHarmaannuttaaJaOhittaaPainallukset()
	{
		Aja("off Vaate+", "press Vaate+ 0.5");
		Assert.Equal(new Color(0.74f, 0.74f, 0.74f, 1), Vari("Vaate+"));
		Assert.Equal("vaate0", Vaate);
		Aja("on Vaate+");
		Assert.Equal(Color.white, Vari("Vaate+"));
		// Added after Engine.Start, so this button never gets Awake or Start, and AsetaPaalla must
		// work without them.
		GameObject o = new GameObject("Lisanappi");
		SpriteRenderer sr = o.AddComponent<SpriteRenderer>();
		OnMousePohjassa nappi = o.AddComponent<OnMousePohjassa>();
		nappi.AsetaPaalla(false);
		Assert.Equal(0.74f, sr.color.r);
		nappi.AsetaPaalla(true);
		Assert.Equal(Color.white, sr.color);
	}
}
