/*
 * Defines the serializable enums the other scripts switch on, such as animTilat for button looks.
 * Every member has an explicit number, and Unity stores serialized enum fields as those numbers,
 * so renumbering a member changes what existing scenes, prefabs and saved values load as. Related
 * members are placed in separate numeric ranges, with gaps between the ranges.
 */
using UnityEngine;

[System.Serializable]
public enum TaskTyyppi
{
	/// <summary>
	/// Tyhja is 1000 while 0 is Kolikonheitto, so an unassigned or zero-initialized TaskTyyppi
	/// field reads as Kolikonheitto, not Tyhja.
	/// </summary>
	Tyhja = 1000,
	Kolikonheitto = 0,
	OhikulkijoiltaRahaa = 1,
	VoitaArvasta = 2,
	VoitaPongissa = 3,
	Tyotehtava = 4,
	TeeRahaa = 5,
	/// <summary>
	/// Values jump from 5 to 10, and SpecialTask100 sits at 100, so a loop from 0 up to a count
	/// would hit unnamed values; Enum.GetValues lists only the named ones.
	/// </summary>
	TeeRahaaTyopaikasta = 10,
	PowerupBalloon = 11,
	LevelUpWorker = 12,
	TeeRahaaBussilla = 13,
	SpecialTask100 = 100,
	PalkkaaTyontekija = 20,
	SaavutaLevel = 21,
	OstaPaikka = 22,
	TyontekijatYhteensa = 23,
	LemmikitYhteensa = 24,
	KerroksiaYhteensa = 25,
	VaihdaVaate = 26,
	KolikoitaHeitettyna = 27,
	CoinsEarned = 28,
	GarageaSisustettu = 29,
	TyopaikkaHuoneet = 30,
	VirtualCardsKaytetty = 31,
	KirjastoStudy = 32,
	SuoritaTutorial = 33,
	BuyAnyTrip = 34,
	KavereitaYhteensa = 35,
	EnduranceUpgrade = 36,
	PassengersYhteensa = 37,
	HankiXp = 38,
	SuoritaSideTaskeja = 39,
	KolikoitaMinipeleista = 40,
	VcMinipeleista = 41,
	UltimateDonation = 42,
	StackerAnyPrize = 43,
	CoinsOmistettu = 44,
	VieraileGaragagessa = 45,
	KaikkiPowerupitLevelilla = 46,
}

[System.Serializable]
public enum TaskAsetukset
{
	Tyhja = 0,
	PalkkiEiSuhteellinen = 1,
}

[System.Serializable]
public enum IkkunaTilat
{
	eiMikaan = 0,
	Kauppa = 1,
	Tyo = 2,
	Tyohuone = 3,
	Menu = 4,
	MenuNakyma = 5,
	TyoUpgrade = 6,
	TopWorkerStats = 7,
	TyontekijaOpiskelee = 8,
	ModalWindow = 9,
	DailyReward = 10,
	QuestIkkuna = 11,
	SarasvuoIkkuna = 12,
	/// <summary>
	/// Numbering skips 13 to 19 and then restarts at 20, 30, 40, 50 and 60 for separate groups;
	/// casting a skipped number gives an unnamed value, not an error.
	/// </summary>
	ImperiumKauppa = 20,
	ImperiumKartta = 21,
	ImperiumValinta = 22,
	ImperiumPalkinto = 23,
	ImperiumOstetaan = 24,
	ImperiumPaikkaValinta = 25,
	VarastoKauppa = 30,
	VarastoAutoIkkuna = 31,
	VarastoMinipeli = 32,
	FriendsValinta = 40,
	SpecialOffer = 50,
	VaateGrid = 60,
}

[System.Serializable]
public enum PaikkaTilat
{
	Kerjays = 0,
	Tyopaikka = 1,
	Kirjasto = 2,
	/// <summary>
	/// Vaatevaihto starts a second range at 10 after the 0 to 2 block.
	/// </summary>
	Vaatevaihto = 10,
	Arpa = 11,
	Pong = 12,
	BegChat = 13,
	Stacker = 14,
	Varasto = 15,
	VarastoKaveri = 16,
}

[System.Serializable]
public enum VarastoMouseTyypit
{
	edestakas = 0,
	edestakasPoispaalta = 1,
	biljardi = 2,
	tyhja = 3,
	pelikone = 4,
	maalaus = 5,
	kajarit = 6,
	piano = 7,
	taikaArkku = 8,
	hackingMachine = 9,
	vainKerranPaalle = 10,
	aaniTN = 11,
	jumpingJack = 12,
}

[System.Serializable]
public enum aaniTilat
{
	eiAanta = 0,
	aaniMouseDown = 1,
	aaniMouseUp = 2,
}

[System.Serializable]
public enum HeittoTyypit
{
	eiMikaan = 0,
	antaaTaskin = 1,
	rahamies = 2,
}

[System.Serializable]
public enum Alennukset
{
	eiMitaan = 0,
	Joulu = 1,
	Ystavanpaiva = 2,
	Halloween = 3,
}

[System.Serializable]
public enum AsetettavanTyypit
{
	eiMikaan = 0,
	asetaOmaPrestige = 1,
	asetaSeuraavaPrestige = 2,
}

[System.Serializable]
public enum AlkuAnimaatiot
{
	tyhja = 0,
	fade = 1,
	fadeIn = 2,
	fadeInOut = 3,
}

[System.Serializable]
public enum ammatit
{
	/// <summary>
	/// Numbering starts at 1, so default(ammatit), which is 0, matches no named member.
	/// </summary>
	ConstructionWorker = 1,
	Electrician = 2,
	FactoryWorker = 3,
	Technician = 4,
	Postman = 5,
	Artist = 6,
	Scientist = 7,
	Novelist = 8,
	Journalist = 9,
	Salesman = 10,
	Professor = 11,
	ComputerEngineer = 12,
	Businessman = 13,
}

[System.Serializable]
public enum animTilat
{
	/// <summary>
	/// eiAnim gives a button no pressed look.
	/// </summary>
	eiAnim = 0,
	/// <summary>
	/// OnMousePohjassa darkens the sprite to 0.5 grey at 0.8 alpha for tummennus and to 0.59 grey
	/// at full alpha for tummennus2, and it restores the start color on release.
	/// </summary>
	tummennus = 1,
	tummennus2 = 2,
}

[System.Serializable]
public enum plTilat
{
	idle = 0,
	liikkuu1 = 1,
	liikkuu2 = 2,
	odottaa1 = 3,
	odottaa2 = 4,
}

[System.Serializable]
public enum puTilat
{
	odottaa = 0,
	liikkuu = 1,
	painettu = 2,
	valmis = 3,
}

[System.Serializable]
public enum ruudunpaikat
{
	topLeft = 0,
	topRight = 1,
	topCenter = 2,
	bottomLeft = 3,
	bottomRight = 4,
	bottomCenter = 5,
	center = 6,
}

[System.Serializable]
public enum seTilat
{
	odottaa = 0,
	putoaa = 1,
	pudonnut = 2,
}

[System.Serializable]
public enum States
{
    idle = 0,
    kavely = 1,
    hyppy = 2,
}

/// <summary>
/// Tyypit2 and Tyypit3 are internal and give sprite and teksti opposite numbers, so casting one to
/// the other through int swaps the two members.
/// </summary>
[System.Serializable]
enum Tyypit2
{
	sprite = 0,
	teksti = 1,
}

[System.Serializable]
enum Tyypit3
{
	teksti = 0,
	sprite = 1,
}

[System.Serializable]
public enum VarastoSisustusTyypit
{
	auto = 0,
	oikeaVarasto = 1,
	vasenVarasto = 2,
	lattia = 3,
	seina = 4,
	taulu = 5,
}

[System.Serializable]
public enum LintuTilat
{
	eiKaytossa = 0,
	lentaa = 1,
	lentaaKohteeseen = 2,
	laskeutunut = 3,
	lentaaPois = 4,
}
