/// <summary>
/// Declares the player's two forms and the item identifiers. ItemType values are grouped into
/// numbered blocks starting at 0, 100, 300 and 500.
/// </summary>
public enum PolymorphType {
	Human,
	Wolf
}
 
public enum ItemType {
	Fists,
	PickAxe,
	Knife,
	Club,
	Axe,
	Sword,
	Spear,
	Pistol,
	Bow,
	Arrow,
	Rifle,
	FishingPole,
	

	/// <summary>
	/// Fists through FishingPole take the values 0–11 before this jump.
	/// </summary>
	Coconut=100,
	Banana,
	Potatoes,
	Berries,
	HealthPack,
	Fish,
	Meat,
	FriedMeat,
	Chocolate,
	Soda,
	Water,
	Drugs,
	HealPotion,
	


	Wood=300,
	Stone,
	Iron,
	Flower,
	Bottle,
	Stick,
	Campfire,
	Matches,

	Map=500,
	Daybook,
	Flashlight,
	Sunglasses,
	Sandwatches,
	TownSign,
	Newspaper,
	Radio,
	AntiRadSuit,
	AirTank,
	Portal,
	Cave,

	/// <summary>
	/// Numbering carries on from Cave (511), so AnimalSkin is 512. Inserting a member anywhere
	/// before the end shifts every later value, which matters wherever the numbers are stored.
	/// </summary>
	AnimalSkin,
	Charcoal,
	Flint,
	Fiber,
	Cloth,
	Leather,
	Rope,

	CornSeed,
	SunflowerSeed,
	CarrotSeed,
	Carrot,

	Oil,
	ClothShirt,
	ClothPlants,
	ClothBoots,

	FirstAidAdd,

	BFloor,
	BWall,
	BWallWW,
	BWallWD,
	BTable,
	BTableM,
	BTableS,
	BStair,
	BBox,
	BBed,
	BRoof,
	BTorch,
	BTableW,
	BTableA,
	BTableB,
	BMetalTrap,


	BWallS,
	BWallSWW,
	BWallSWD,
	BWallSWD2,
	BRoofS,
	BWallSWR,
	well,
	railing1,
	railing2,
	railing3,
	railing4,
	railing5,
	BFloor1,
	BFloor2,

	HTorch,
	YHat,
	YBody,
	YHands,
	YLags,
	YSteps,
	Nail,
	Boat,
	MHat,
	MChest,
	MBoots,
	MHands,
	MLags,
	Scrap,

	FriedFish,
	Bag,
	Slime,
	AntiRad,

	SWD,
	Knife_1,
	Hammer_s,
	Hammer_b,
	Bat,
	Plunger,
	CrowBar,
	Shovel,
	HockeyStick,
	Pipe,

    Ak,
    Pistol_01,
    Mp5,
    PistolBullet,
    RifleBullet,
    GunPowder,
    FlintPowder
}
