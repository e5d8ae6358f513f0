// The host's part that Unity plays for the game's scripts: builds the scene of
// objects and wires the inspector's fields, runs the frame loop and takes typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Object = UnityEngine.Object;

public class Host
{
	/// <summary>
	/// Fixed length of one frame in seconds. Frame advances time by it, and Wait turns seconds into
	/// a frame count with it, so 1 second is 50 frames.
	/// </summary>
	public const float Step = 0.02f;
	/// <summary>
	/// Set when a level other than "game" is requested. Wait stops running frames as soon as it is
	/// true.
	/// </summary>
	public bool ended;
	public GameController gc;
	/// <summary>
	/// Name of the level a script asked for, recorded by the loader hook and consumed by LoadLevel.
	/// Null means no request.
	/// </summary>
	string pendingLevel;
	/// <summary>
	/// Scaled time not yet spent on FixedUpdate passes. It carries leftovers between frames, so
	/// slowed time still averages the right number of fixed steps.
	/// </summary>
	double fixedBank;

	public Host()
	{
		// The hook only records the request. Loading at once would rebuild the scene while scripts
		// are still being iterated.
		Application.levelLoader = level => pendingLevel = level;
		// Time is static, so a new Host starts at normal speed whatever earlier code left behind.
		Time.timeScale = 1f;
		Build();
	}

	static GameObject Make(string name, GameObject parent, params Type[] components)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	static LootItem Loot(string name, float x, float z, ItemType type)
	{
		LootItem loot = Make(name, null, typeof(Collider), typeof(LootItem)).GetComponent<LootItem>();
		loot.transform.position = new Vector3(x, 0, z);
		loot.type = type;
		return loot;
	}

	/// <summary>
	/// Appends one loot entry. The lists whatToLoot, startCount and P are filled in step, so index
	/// i of each belongs to the same entry.
	/// </summary>
	static void Entry(LootItem loot, ItemType type, int count, int startCount, int chance)
	{
		loot.whatToLoot.Add(new CraftingIngredient(type, count));
		loot.startCount.Add(startCount);
		loot.P.Add(chance);
	}

	public void Build()
	{
		// The list is copied first because destroying objects changes GameObject.all during the
		// loop.
		foreach (GameObject old in GameObject.all.ToArray()) Object.Destroy(old);
		// Stays false while every Awake runs and is set true just before the Start pass.
		MonoBehaviour.running = false;
		// The axes are static input state and would otherwise carry a held stick into a rebuilt
		// scene.
		CrossPlatformInputManager.SetAxis("Horizontal", 0);
		CrossPlatformInputManager.SetAxis("Vertical", 0);

		GameObject player = Make("FPSController", null, typeof(CharacterController), typeof(AudioSource), typeof(PlayerController),
			typeof(PlayerControl), typeof(SwimmingController), typeof(WeaponController));
		GameObject human = Make("Human", player, typeof(Animator), typeof(CharManager));
		GameObject wolf = Make("Wolf", player, typeof(Animator));
		GameObject game = Make("GameController", null, typeof(PlayerData), typeof(GameController));
		gc = game.GetComponent<GameController>();
		foreach (Type t in new[] { typeof(DayNightSurvival), typeof(Creator), typeof(GBNHZshow), typeof(LANRIDORFlurry), typeof(ItemsSetup),
			typeof(InventoryBackpack), typeof(InventoryHotPanel), typeof(InventoryEquipped), typeof(BoxPack), typeof(InventoryBackpackBox),
			typeof(RecipesWindow), typeof(RecipeDetails), typeof(WeaponsStrenght) })
			Make(t.Name, null, t);

		// The inspector's values: what the scene itself sets before the rest is filled.
		gc.human = human;
		gc.wolf = wolf;
		gc.humanAnim = human.GetComponent<Animator>();
		gc.wolfAnim = wolf.GetComponent<Animator>();
		gc.humanCam = Make("HumanCam", null, typeof(FollowIzometr));
		gc.wolfCam = Make("WolfCam", null, typeof(FollowIzometr));
		gc.humanCam.tag = "MainCamera";
		foreach (GameObject cam in new[] { gc.humanCam, gc.wolfCam })
		{
			FollowIzometr follow = cam.GetComponent<FollowIzometr>();
			follow.transformtomove = player.transform;
			follow.height = 8f;
			follow.distY = -10f;
		}
		gc.joy = Make("joy", game, typeof(Canvas));
		Make("Stick", gc.joy, typeof(Image), typeof(Joystick));
		gc.PMapa = new[] { Make("Mapa1", null), Make("Mapa2", null) };
		gc.scoresToNewLife = 1000;
		gc.botMax = 5;
		WeaponController weapons = player.GetComponent<WeaponController>();
		// Every ItemType whose numeric value is below 100 except Arrow, with Fists added at the
		// end.
		weapons.weapons = Enum.GetValues(typeof(ItemType)).Cast<ItemType>().Where(t => (int)t < 100 && t != ItemType.Arrow)
			.Append(ItemType.Fists).Select(t => new Weapon { type = t }).ToArray();
		// One object serves both fields, so showing or hiding it through either is seen by the
		// other.
		gc.boxpanel = weapons.BoxPanel = Make("BoxPanel", game);
		gc.plaingpanel = weapons.playingPanel = Make("PlayingPanel", game);
		PlayerController playerController = player.GetComponent<PlayerController>();
		playerController.fps = player;
		PlayerControl control = player.GetComponent<PlayerControl>();
		control.anim = gc.humanAnim;
		control.humanFootstepSounds = new[] { new AudioClip("HumanStep1"), new AudioClip("HumanStep2") };
		control.wolfFootstepSounds = new[] { new AudioClip("WolfStep1"), new AudioClip("WolfStep2") };
		control.m_StepInterval = 5f;
		Make("Glow", game, typeof(Image), typeof(Glowing));

		// Runs after the assignments above, so it fills only what is still null and keeps those
		// values.
		Wire();
		// lootJournal exists only once Wire has made it, so its Image is added here.
		gc.lootJournal.gameObject.AddComponent<Image>();
		// These objects, mostly made by Wire, start inactive until scripts show them.
		foreach (GameObject hidden in new[] { gc.ScreenWin, gc.ScreenLose, gc.tutor, gc.intro, gc.inventorypanel, gc.boxpanel, gc.btnLoot,
			gc.btnRope, gc.btnRopeUp, gc.btnRopeDown, gc.CookButton, gc.ropeInfo, gc.inventoryIsFullInfo, gc.textSleeping,
			gc.transformParticles, gc.buttonExitFromVehicle, wolf, gc.wolfCam, gc.wolfAttack, gc.fulnessArrow })
			hidden.SetActive(false);
		// Scaled to zero rather than deactivated, so they stay active but unseen. Show counts a
		// zero x scale as not visible.
		foreach (GameObject build in new[] { gc.btnCreator, gc.btnCreatorCancel, gc.Slider })
			build.transform.localScale = Vector3.zero;

		// The world: one of each thing the game handles.
		LootItem tree = Loot("Tree", 0, 5, ItemType.Wood);
		Entry(tree, ItemType.Wood, 5, 2, 50);
		Entry(tree, ItemType.Stick, 3, 1, 50);
		Loot("Fish", 5, 5, ItemType.Fish);
		Loot("Spring", -5, 5, ItemType.Water).IsWater = true;
		// Coins carry money through IsMoneyTresure and money rather than through their item type.
		LootItem coins = Loot("Coins", 5, -5, ItemType.Fists);
		coins.IsMoneyTresure = true;
		coins.money = 100;
		LootItem chest = Loot("Chest", -5, -5, ItemType.BBox);
		// Neither destroyed nor finite, so the chest can be opened again; it holds 3 of 10 places.
		chest.doDestroyObject = false;
		chest.isFinite = false;
		Entry(chest, ItemType.Rope, 1, 1, 0);
		Entry(chest, ItemType.Iron, 2, 2, 0);
		Entry(chest, ItemType.Coconut, 2, 2, 0);
		chest.MaxSize = 10;
		chest.CurrenSize = 3;
		// Bare colliders identified only by tag, for the trigger commands below.
		Make("Pond", null, typeof(Collider)).tag = "Water";
		Make("Campfire", null, typeof(Collider)).tag = "Fire";
		Make("RadiationZone", null, typeof(Collider)).tag = "Radiation";
		TravelRope bottom = Make("RopeBottom", null, typeof(Collider), typeof(TravelRope)).GetComponent<TravelRope>();
		TravelRope top = Make("RopeTop", null, typeof(Collider), typeof(TravelRope)).GetComponent<TravelRope>();
		bottom.transform.position = new Vector3(20, 0, 0);
		top.transform.position = new Vector3(20, 0, 12);
		top.upper = true;
		// Each rope end points at the other, and only the top end is marked upper.
		bottom.otherEnd = top;
		top.otherEnd = bottom;
		GameObject rock = Make("Rock", null, typeof(Collider), typeof(TravelRock));
		Make("Rope", rock).SetActive(false);

		// Every Awake runs before any Start, as in Unity. Each pass takes a fresh snapshot of
		// behaviours.
		foreach (MonoBehaviour b in Behaviours()) Call(b, b.DoAwake);
		MonoBehaviour.running = true;
		foreach (MonoBehaviour b in Behaviours()) Call(b, b.DoStart);
	}

	// Fills each unset inspector field with an object of its name, reusing the scene's own component of
	// a game type where there is one; objects made here are wired in turn.
	void Wire()
	{
		// The first MonoBehaviour of each type in scene order is the one reused; later ones of
		// that type are never handed out.
		Dictionary<Type, Component> placed = new Dictionary<Type, Component>();
		foreach (GameObject go in GameObject.all)
			foreach (Component c in go.components)
				if (c is MonoBehaviour && !placed.ContainsKey(c.GetType())) placed[c.GetType()] = c;
		// Count is read on every pass, so objects that Fill appends to GameObject.all are visited
		// and wired as well.
		for (int i = 0; i < GameObject.all.Count; i++)
			foreach (Component c in GameObject.all[i].components.OfType<MonoBehaviour>().ToArray())
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					if (f.GetValue(c) == null && !f.IsDefined(typeof(HideInInspectorAttribute)))
						f.SetValue(c, Fill(f.FieldType, f.Name, c.gameObject, placed));
	}

	/// <summary>
	/// Returns null for value types, non-component classes and colliders, leaving those fields
	/// unset. Otherwise it reuses a placed component or makes a child of the owner named after the
	/// field.
	/// </summary>
	static object Fill(Type t, string name, GameObject owner, Dictionary<Type, Component> placed)
	{
		if (t == typeof(GameObject)) return Make(name, owner);
		if (t == typeof(Sprite)) return new Sprite(name);
		if (t == typeof(AudioClip)) return new AudioClip(name);
		if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
		if (!typeof(Component).IsAssignableFrom(t) || typeof(Collider).IsAssignableFrom(t)) return null;
		if (placed.ContainsKey(t)) return placed[t];
		GameObject go = Make(name, owner);
		// The Image is added first because Show reads the colour of each Button's Image.
		if (t == typeof(Button)) go.AddComponent<Image>();
		return t == typeof(Transform) ? go.transform : go.AddComponent(t);
	}

	/// <summary>
	/// Snapshots objects and components, so scripts that create or destroy objects during a pass do
	/// not disturb the loop.
	/// </summary>
	static IEnumerable<MonoBehaviour> Behaviours()
	{
		return GameObject.all.ToArray().SelectMany(go => go.components.OfType<MonoBehaviour>().ToArray());
	}

	static bool Live(MonoBehaviour b)
	{
		// A behaviour runs only if it is not destroyed, is enabled and its object is active up the
		// hierarchy.
		return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
	}

	// A script's exception is printed and the game goes on, as in Unity.
	static void Call(MonoBehaviour b, Action action)
	{
		// Checked at call time, so a behaviour disabled earlier in the same pass is skipped.
		if (!Live(b)) return;
		// GetBaseException unwraps the exception raised through reflection by Tap's Invoke, so the
		// script's own error is printed.
		try { action(); }
		catch (Exception e) { Console.WriteLine("exception in " + b.GetType().Name + ": " + e.GetBaseException()); }
	}

	public void Frame()
	{
		Time.frameCount++;
		Time.unscaledDeltaTime = Step;
		Time.deltaTime = Step * Time.timeScale;
		Time.time += Time.deltaTime;
		// Runs every frame so behaviours made after Build get their Start here before their first
		// Update.
		foreach (MonoBehaviour b in Behaviours()) Call(b, b.DoStart);
		// At time scale 1 each frame adds 0.02, giving one pass. At 0.5 it adds 0.01, so one pass
		// every two frames; at 2 it gives two passes. The 0.999 margin keeps float rounding from
		// skipping a due step.
		for (fixedBank += Time.deltaTime; fixedBank >= Step * 0.999; fixedBank -= Step)
		{
			// FixedUpdate sees fixedDeltaTime; the scaled frame step is restored after the passes.
			Time.deltaTime = Time.fixedDeltaTime;
			foreach (MonoBehaviour b in Behaviours()) Call(b, () => b.Call("FixedUpdate"));
		}
		Time.deltaTime = Step * Time.timeScale;
		foreach (MonoBehaviour b in Behaviours()) Call(b, () => b.Call("Update"));
		foreach (MonoBehaviour b in Behaviours()) Call(b, b.StepCoroutines);
		// Cleared after Update and coroutines, so a key counts as down for exactly one frame.
		Input.keysDown.Clear();
		// Runs last so a rebuild happens only after every script in the frame has finished.
		LoadLevel();
	}

	void LoadLevel()
	{
		if (pendingLevel == "game") Build();
		else if (pendingLevel != null)
		{
			Console.WriteLine("level: " + pendingLevel + " loads; the menu is not part of this program, so it ends");
			ended = true;
		}
		// Cleared either way, so each request acts once.
		pendingLevel = null;
	}

	public void Wait(float seconds)
	{
		// 0.03 seconds is 1.5 steps and rounds to 2 frames; zero or negative runs none.
		for (int i = Mathf.RoundToInt(seconds / Step); i > 0 && !ended; i--) Frame();
	}

	public void Command(string line)
	{
		line = line.Trim();
		// Blank lines and # lines are skipped without being echoed.
		if (line.Length == 0 || line.StartsWith("#")) return;
		Console.WriteLine("> " + line);
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string arg = w.Length > 1 ? w[1] : null;
		float number;
		// The second word is parsed once and used by both wait and stick. Example: "stick 0.5 -1"
		// sets Horizontal 0.5 and Vertical -1.
		bool isNumber = float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		// "wait" without a number falls through to Tap, which has no dot to split and reports
		// unknown.
		if (w[0] == "wait" && isNumber) Wait(number);
		else if (w[0] == "stick" && w.Length == 3)
		{
			CrossPlatformInputManager.SetAxis("Horizontal", number);
			CrossPlatformInputManager.SetAxis("Vertical", float.Parse(w[2], CultureInfo.InvariantCulture));
		}
		else if (w[0] == "key" && Enum.TryParse(arg, out KeyCode key))
		{
			// The key is down only during the one Frame run here.
			Input.keysDown.Add(key);
			Frame();
		}
		else if ((w[0] == "enter" || w[0] == "exit") && GameObject.Find(arg ?? "")?.GetComponent<Collider>() is Collider other)
		{
			foreach (MonoBehaviour b in gc.pltr.gameObject.components.OfType<MonoBehaviour>())
				Call(b, () => b.Call(w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", other));
		}
		else if (w[0] == "show") Show();
		else if (!Tap(w[0], arg)) Console.WriteLine("unknown: " + line);
		// Applies a level load requested by a tapped method without waiting for another frame.
		LoadLevel();
	}

	// A tap on a button wired to Type.Method of the scene's component of that type.
	bool Tap(string target, string arg)
	{
		string[] parts = target.Split('.');
		// Exactly one dot is accepted: the type name, then the method name.
		if (parts.Length != 2) return false;
		// Searched only in the assemblies of GameController and GBNHZshow, by the full type name.
		Type type = typeof(GameController).Assembly.GetType(parts[0]) ?? typeof(GBNHZshow).Assembly.GetType(parts[0]);
		Object component = type == null ? null : Object.FindObjectOfType(type);
		if (component == null) return false;
		// Overloads are tried in order. The first wins if it takes no parameter when no argument
		// is given, or one that the argument converts to.
		foreach (MethodInfo m in type.GetMethods().Where(m => m.Name == parts[1]))
		{
			ParameterInfo[] ps = m.GetParameters();
			object value = null;
			if (ps.Length != (arg == null ? 0 : 1) || (arg != null && !Convert(arg, ps[0].ParameterType, out value))) continue;
			// Invocation goes through Call, so a thrown exception is printed and the command still
			// counts as handled.
			Call((MonoBehaviour)component, () => m.Invoke(component, arg == null ? null : new[] { value }));
			return true;
		}
		return false;
	}

	/// <summary>
	/// Example: for an int parameter "3" gives 3 while "3.5" fails, so that overload is skipped.
	/// Enum names must match exactly, and a scene object is looked up by name.
	/// </summary>
	static bool Convert(string arg, Type t, out object value)
	{
		value = null;
		if (t == typeof(int) && int.TryParse(arg, out int i)) value = i;
		else if (t == typeof(float) && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) value = f;
		else if (t == typeof(bool) && bool.TryParse(arg, out bool b)) value = b;
		else if (t.IsEnum && Enum.IsDefined(t, arg)) value = Enum.Parse(t, arg);
		else if (typeof(Object).IsAssignableFrom(t) && GameObject.Find(arg) != null)
			value = t == typeof(GameObject) ? GameObject.Find(arg) : (object)GameObject.Find(arg).GetComponent(t);
		return value != null;
	}

	static string Items(Inventory inventory)
	{
		// Lists each item as type and count, separated by commas; an empty inventory gives an
		// empty string.
		return string.Join(", ", inventory.itemsDictionary.Values.Select(item => item.type + " " + item.count));
	}

	// What the screen shows.
	public void Show()
	{
		PlayerData pd = gc.playerData;
		BalanceBar bb = gc.balanceBar;
		Transform player = gc.pltr;
		// daynight.time is read as a fraction of a day: 0.5 gives 720 minutes, shown as 12:00.
		int minutes = Mathf.FloorToInt(gc.daynight.time * 1440f);
		Console.WriteLine("form {0}, balance {1:0.0}, cooldown '{2}', transform button {3}", bb.currentType, bb.balanceValue, bb.cooldown.text,
			bb.transformButton.GetComponent<Image>().sprite);
		Console.WriteLine("health {0}/{1}, energy {2}/{3}, fullness {4}/{5}, warmth {6}/{7}", (int)pd.healthCurrent, pd.healthMax,
			(int)pd.energyCurrent, pd.energyMax, (int)pd.fulnessCurrent, pd.fulnessMax, (int)pd.warmcurrent, pd.warmMax);
		Console.WriteLine("'{0}', clock {1:00}:{2:00}, indicator {3:0}", gc.dayCounter.text, minutes / 60, minutes % 60,
			gc.dayNightIndicator.eulerAngles.z);
		Console.WriteLine("xp {0}, level {1}, next {2}, scores {3}", gc.playerXP, gc.playerLVL, gc.playerXPtogetLVL, gc.scores);
		Console.WriteLine("backpack: {0} ({1}/{2} slots)", Items(InventoryBackpack.Instance), pd.InventorySize, pd.InventoryMaxSize);
		if (gc.boxpanel.activeInHierarchy) Console.WriteLine("box: " + Items(BoxPack.Instance));
		Console.WriteLine("weapon {0}; worn: {1}", gc.weaponController.currentWeaponType, string.Join(", ", gc.Slots.Select(s => s.Key + " " + s.Value)));
		// Reports whichever camera is active, falling back to the wolf camera.
		GameObject cam = gc.humanCam.activeSelf ? gc.humanCam : gc.wolfCam;
		Console.WriteLine("player {0} heading {1:0}, camera {2} at {3}", player.position, player.eulerAngles.y, cam.name, cam.transform.position);
		if (gc.creator.obj != null) Console.WriteLine("held {0} at {1}", gc.creator.obj.name, gc.creator.obj.transform.position);
		Console.WriteLine("time scale {0}, pose '{1}', glow {2:0.00}", Time.timeScale, Object.FindObjectOfType<CharManager>()?.temp.text,
			Object.FindObjectOfType<Glowing>().target.color.a);
		// Lists GameController's own GameObject fields that are active in the hierarchy and not
		// scaled to zero.
		IEnumerable<string> active = typeof(GameController).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(f => f.FieldType == typeof(GameObject)).Where(f =>
		{
			GameObject go = (GameObject)f.GetValue(gc);
			return go != null && go.activeInHierarchy && go.transform.localScale.x != 0;
		}).Select(f => f.Name);
		// A Button counts as greyed when its Image alpha is below 1, which depends on Fill giving
		// every made Button an Image.
		IEnumerable<string> greyed = typeof(GameController).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(f => f.FieldType == typeof(Button))
			.Where(f => ((Button)f.GetValue(gc)).GetComponent<Image>().color.a < 1).Select(f => f.Name);
		Console.WriteLine("active: {0}; greyed: {1}", string.Join(", ", active), string.Join(", ", greyed));
	}
}
