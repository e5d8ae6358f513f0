/*
 * Acts as the scene-wide hub of a survival game. Trigger callbacks (ProcessLoot, ProcessRope,
 * ProcessTravel, ProcessRadiation) fill the range fields and toggle the matching buttons, and
 * LootTheItem() then gathers from the first loot collider in range. Item pickups go through
 * LootTheItem(ItemType), which updates the backpack, hot panel and recipe windows together and
 * leaves the shared canloot flag for callers such as Cook and CraftItem to read. Start gives and
 * equips fists first, then LoadAllItems restores progress from PlayerPrefs; SaveAllItems writes
 * the same keys back. The class also swaps human and wolf forms in a coroutine, pauses through
 * Time.timeScale, tracks XP levels and reloads the scene after Replay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;



    /// <summary>
    /// Awake reads PlayerData with GetComponent, so the attribute keeps that component on the same
    /// GameObject.
    /// </summary>
    [RequireComponent(typeof(PlayerData))]
    public class GameController :  MonoBehaviour
    {
		/// <summary>
		/// Shown for two seconds by TieTheRope when the backpack holds no Rope.
		/// </summary>
		public GameObject ropeInfo;
		/// <summary>
		/// Shown for 2.5 seconds by InventoryIsFull when a gather leaves entries behind for lack of
		/// room.
		/// </summary>
		public GameObject inventoryIsFullInfo;
		/// <summary>
		/// Backing field for Instance; filled on first access by a scene search.
		/// </summary>
		private static GameController _instance;
	    [Header("Звуки")]
		public AudioSource soundEat;
		public AudioSource soundFry;
		public AudioSource soundWoodCut; 
	    public AudioSource soundStoneCut;
		public AudioSource soundRadiation;
		
	    public AudioSource soundMain;
	    public AudioSource soundStep;
    	[Header("Список ботов")]
        public List<Collider> botsInRange;
   		[Header("Список объектов")]
        public List<Collider> lootsInRange;
        /// <summary>
        /// Set by ProcessRope on enter and nulled on exit; TieTheRope reads it.
        /// </summary>
        public Collider travelRockInRange;
        /// <summary>
        /// Set by ProcessTravel and read by Travel; null when no rope is in range.
        /// </summary>
        public Collider travelRopeInRange;
        [Header("Параметры игрока")]
        public bool isClimb;
        public int Day = 1;
        public int scores;
        public int playerXP;
        public int playerLVL;
        /// <summary>
        /// Total XP needed to reach the next level: (int)(L·√L)·15. The cast happens before the
        /// multiplication by 15, so L = 4 gives (int)8·15 = 120.
        /// </summary>
        public int playerXPtogetLVL;
        /// <summary>
        /// The same formula for the current level. For L = 4 it uses L − 1 = 3, so (int)5.196·15 =
        /// 75.
        /// </summary>
        public int playerXPtogetLVLprev;
/// <summary>
/// Score cost that NewLife deducts to revive the player.
/// </summary>
public int scoresToNewLife;

        public PlayerController playerController;
        public WeaponController weaponController;
        public PlayerData playerData;  
        [HideInInspector]
        public Transform pltr;

        /// <summary>
        /// Worn clothing, one item type per slot. Wear only adds to an empty slot. SaveAllItems
        /// stores each entry as a slot-name key holding the item-type name.
        /// </summary>
        public Dictionary<Slot, ItemType> Slots = new Dictionary<Slot, ItemType>();
        private Dictionary<Slot, bool> _Slots;

        [Header("Параметры ботов")]
        public int botMax;
        public int botNum;
        /// <summary>
        /// Cycles from 0 to 4 in AddBotCounter, where reaching 4 resets it.
        /// </summary>
        public int botCounter;


        [Header("GUI")]
        public GameObject ScreenWin;        
        public GameObject ScreenLose;
        public GameObject ScreenGameGUI;
        public GameObject tutor;
        public GameObject intro;
        public GameObject joy;
        public Image joystickImage;

        public GameObject btnCreator;
        public GameObject btnCreatorCancel;
        public GameObject Slider;

        private bool tutorOpened;

        public GameObject btnLoot;
        public GameObject btnRope;
        public GameObject btnRopeUp;
        public GameObject btnRopeDown;
        public GameObject CookButton;
        /// <summary>
        /// Checked by Cook together with whether Meat is in the backpack.
        /// </summary>
        public bool canCook = false;
        public Text textToNewLife;
/// <summary>
/// Map pieces. LoadPartsOfMap hides element i when the key "Mapa" + (i + 1) exists.
/// </summary>
public GameObject[] PMapa;        

		public GameObject inventorypanel;
        public GameObject boxpanel;
		public GameObject plaingpanel;
		public SimpleFader simpleFader;
		public GameObject buttonExitFromVehicle;

		[Header("Крафт объектов")]
        public float fbGridSize = 10;
        public Creator creator;
		public BuildSaver buildsaver;	
		
		public HealthBarResources healthBarForResources;
		private Transform creatorTr;

        [Header("Сообщения")]
        public LootJournal lootJournal;
        public StatBar savebar;
        public Text save;
        /// <summary>
        /// Rewritten by every LootTheItem(ItemType) call to say whether that pickup fit. Cook and
        /// CraftItem read it afterwards and consume their inputs only when the result was added.
        /// </summary>
        public bool canloot;
        /// <summary>
        /// {0} is replaced by the item's itemName when a pickup succeeds.
        /// </summary>
        public string lootPhraseFormat = "You picked up a {0}";        



        [Header("Сон День Ночь")]
		public DayNightSurvival daynight;
        public GameObject textSleeping;
        public Image faderBlack1;
        public Image faderBlack2;
        public GameObject btnSleep;
		public Sleeping bbed;
        public RectTransform dayNightIndicator;
        public Text dayCounter;


        [Header("Одежда")]
        public ArmoryItemSprite Head;
        public ArmoryItemSprite Body;
        public ArmoryItemSprite Lags;
        public ArmoryItemSprite Hands;
        public ArmoryItemSprite Steps;

		[Header("Werewolf")]
		public PlayerControl playerControl;
		public GameObject human;
		public GameObject wolf;
		public Animator humanAnim;
		public Animator wolfAnim;
		public GameObject humanCam;
		public GameObject wolfCam;
		public GameObject fulnessArrow;
		public GameObject wolfAttack;
		public Button btnCraft;
		public Button btnInventory;
		public Button btnMag;
		public Image btnLootImage;

		public BalanceBar balanceBar;
		public Sprite craftActive;
		public Sprite craftInactive;
		public Sprite inventoryActive;
		public Sprite inventoryInactive;
		public AudioClip toWolf;
		public AudioClip toHuman;

		public GameObject transformParticles;

		/// <summary>
		/// Counts ADSCounter(true) calls; every third call shows the ad screen.
		/// </summary>
		private int pauseCounter = 0;
		private bool doMakeBots;
        /// <summary>
        /// Replay sets reloadPending, and Update then adds unscaled time to reloadTimer until it
        /// passes 0.7 s and reloads the "game" scene.
        /// </summary>
        private float reloadTimer = 0f;
        private bool reloadPending = false;
		private GameObject go = null;
        private float ktk;
        private float ktk2;
		/// <summary>
		/// Filled by the downward raycast in CreateItem and read by CreateObject to place the built
		/// clone.
		/// </summary>
		private RaycastHit hitInfo;

		//Store current weapon status
		private int savedCurrentWeaponId = 0;
		/// <summary>
		/// Written only on the switch to wolf and read on the switch back. A human transform with
		/// no earlier wolf transform therefore restores weapon 0 and Fists.
		/// </summary>
		private ItemType savedCurrentWeaponType = ItemType.Fists;

		/// <summary>
		/// Lazy scene lookup. While no GameController exists, each access searches again, prints
		/// "cant find" and returns null. Once found, the instance is cached.
		/// </summary>
		public static GameController Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = FindObjectOfType<GameController>();
					if (_instance == null)
					{
						print("cant find");
					}
				}
				return _instance;
			}
		}

		/// <summary>
		/// Shows the particles, waits 0.6 s, swaps the model, animator, camera, UI and weapon,
		/// waits 0.6 s more and hides the particles. WaitForSeconds uses scaled time, so the
		/// transform stalls while Time.timeScale is 0.
		/// </summary>
		private IEnumerator AnimatedTransform(PolymorphType type)
		{
			transformParticles.SetActive(true);
			

			yield return new WaitForSeconds(0.6f);

			if (type == PolymorphType.Human)
			{
				playerControl.anim = humanAnim;
				human.SetActive(true);
				wolf.SetActive(false);



				//Play sound
				playerController.fps.GetComponent<AudioSource>().clip = toHuman;
				playerController.fps.GetComponent<AudioSource>().Play();


				//Update UI
				btnCraft.GetComponent<Image>().sprite = craftActive;
				btnCraft.GetComponent<Image>().raycastTarget = true;
				btnCraft.GetComponent<Image>().color = Color.white;
				btnInventory.GetComponent<Image>().sprite = inventoryActive;
				btnInventory.GetComponent<Image>().raycastTarget = true;
				btnInventory.GetComponent<Image>().color = Color.white;
				btnLootImage.enabled = true;

				//Control stuff
				wolfAttack.SetActive(false);
				fulnessArrow.SetActive(false);
				humanCam.SetActive(true);
				wolfCam.SetActive(false);
				// The active camera gets the "MainCamera" tag so Camera.main resolves to it. The
				// inactive one is retagged "TravelRock".
				wolfCam.tag = "TravelRock";
				humanCam.tag = "MainCamera";
				
				//Replace weapon
				weaponController.currentWeaponId = savedCurrentWeaponId;
				weaponController.currentWeaponType = savedCurrentWeaponType;
			}
			else
			{
				playerControl.anim = wolfAnim;
				wolf.SetActive(true);
				human.SetActive(false);



				//Play sound
				playerController.fps.GetComponent<AudioSource>().clip = toWolf;
				playerController.fps.GetComponent<AudioSource>().Play();

				//Update UI
				btnCraft.GetComponent<Image>().sprite = craftInactive;
				btnCraft.GetComponent<Image>().raycastTarget = false;
				// At half alpha with raycastTarget off, the craft and inventory buttons look
				// disabled and ignore taps while in wolf form.
				btnCraft.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
				btnInventory.GetComponent<Image>().sprite = inventoryInactive;
				btnInventory.GetComponent<Image>().raycastTarget = false;
				btnInventory.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
				btnLootImage.enabled = false;
				
				
				//Control stuff
				wolfAttack.SetActive(true);
				fulnessArrow.SetActive(true);
				wolfCam.SetActive(true);
				humanCam.SetActive(false);
				humanCam.tag = "TravelRock";
				wolfCam.tag = "MainCamera";
				
				//Convert weapon
				savedCurrentWeaponId = weaponController.currentWeaponId;
				weaponController.currentWeaponId = weaponController.weapons.Length - 1;
				savedCurrentWeaponType = weaponController.currentWeaponType;
				weaponController.currentWeaponType = ItemType.Fists;
				weaponController.weapons[weaponController.currentWeaponId].canFire = true;
			}
			
			yield return new WaitForSeconds(0.6f);
			transformParticles.SetActive(false);
		}

		/// <summary>
		/// Each call starts its own coroutine, so calls made within 1.2 s of each other overlap.
		/// </summary>
		public void PolymorphTo(PolymorphType type)
		{
			print("polymorph to " + type);
			StartCoroutine(AnimatedTransform(type));
		}

        /// <summary>
        /// Every fourth call resets the counter and calls Show on the object named "GBNHZshow". For
        /// example, the counter goes 3 → 4, passes the &gt; 3 check and returns to 0.
        /// </summary>
        public void AddBotCounter(){			
			botCounter++;
			if (botCounter>3)
			{
				botCounter=0;
				GameObject.Find("GBNHZshow").GetComponent<GBNHZshow>().Show();
			}
		}

		public void BtnSleep()
		{
			bbed.Sleep();		
		}

		/// <summary>
		/// Adds XP and raises the level as many times as the cumulative total allows. The ad is
		/// shown once per call, however many levels are gained. Tracing from level 1 with 0 XP and
		/// adding 200: thresholds run 15, 30, 75, 120, 165, then 210, so the loop stops at level 6
		/// with XP still 200, since XP is never reduced.
		/// </summary>
		public void PlayerXPAdd(int x)
		{//добавляем опыт
			playerXP += x;

			if (playerXP>=playerXPtogetLVL)//если надо повысить уровень...то показываем рекламку
			{
				GBNHZshow.Instance.ShowNow();
			}			
			
			while (playerXP>=playerXPtogetLVL) //пока хватает на новый левел
			{
				playerLVL++;//повышаем уровень
				playerXPtogetLVL = (int)(playerLVL * Mathf.Sqrt(playerLVL))*15;//ищем сколько нужно для следующего уровня
				playerXPtogetLVLprev = (int)((playerLVL-1) * Mathf.Sqrt(playerLVL-1))*15;

				GameObject.Find("LANRIDORFlurry").GetComponent<LANRIDORFlurry>().pSetEventNameKeyVal("GetXP","GetXP","level" + playerLVL.ToString());					
				// Ends the timed events for levels 1 through 19, then begins the one for the new
				// level.
				for (int lvl = 1; lvl < 20; lvl++)
				{
					Analytics.MonoSingleton<Analytics.Flurry>.Instance.EndLogEvent("Timed-Event Level " + lvl.ToString());	
				}
				Analytics.MonoSingleton<Analytics.Flurry>.Instance.BeginLogEvent("Timed-Event Level " + playerLVL.ToString());				
			}			

		}

		/// <summary>
		/// Adds one of each of nine item types through the normal pickup path, so each new type
		/// needs free backpack room.
		/// </summary>
		public void AddItems()
		{
			LootTheItem(ItemType.Wood);
			LootTheItem(ItemType.Stick);
			LootTheItem(ItemType.Stone);
			LootTheItem(ItemType.Flower);
			LootTheItem(ItemType.Fiber);
			LootTheItem(ItemType.Iron);

			LootTheItem(ItemType.Spear);
			LootTheItem(ItemType.Axe);
			LootTheItem(ItemType.Knife);
		}

		/// <summary>
		/// Restores saved progress. Start calls it after LoadStartingLoots, so the fists are
		/// already held when items are topped up. Missing keys fall back to XP 0, Day 1, level 1
		/// and scores 0.
		/// </summary>
		public void LoadAllItems()
		{
			playerXP = PlayerPrefs.GetInt("playerXP",0);
			Day = PlayerPrefs.HasKey("Day") ? PlayerPrefs.GetInt("Day") : 1;
			playerLVL = PlayerPrefs.GetInt("playerLVL",1);

			for (int lvl = 1; lvl < 20; lvl++)
			{
				Analytics.MonoSingleton<Analytics.Flurry>.Instance.EndLogEvent("Timed-Event Level " + lvl.ToString());	
			}
			Analytics.MonoSingleton<Analytics.Flurry>.Instance.BeginLogEvent("Timed-Event Level " + playerLVL.ToString());	

			playerXPtogetLVL = (int)(playerLVL * Mathf.Sqrt(playerLVL))*15;//ищем сколько нужно для следующего уровня
			playerXPtogetLVLprev = (int)((playerLVL-1) * Mathf.Sqrt(playerLVL-1))*15;
            
			scores = PlayerPrefs.GetInt("scores",0);

			//загрузим игровое время
			float dayTime = PlayerPrefs.HasKey("daytime") ? PlayerPrefs.GetFloat("daytime") : GameObject.Find("DayNightSurvival").GetComponent<DayNightSurvival>().offsetDayInGrad;
			GameObject.Find("DayNightSurvival").GetComponent<DayNightSurvival>().stime = dayTime;

			// Each type is replayed through LootTheItem, so every new type takes a slot. A type
			// that finds no room is not restored.
			foreach (ItemType item in System.Enum.GetValues(typeof(ItemType)))
			{
				LoadItem(item);
			}
            
			for (int g = 0; g < weaponController.weapons.Length; g++)
			{
				weaponController.weapons[g].Durability = PlayerPrefs.GetFloat("WeaponDurability" + g, weaponController.weapons[g].DurabilityMax);
			}
            
			// The stats were saved as ints, so fractional values come back truncated; lastHealth
			// matches the loaded health.
			playerData.healthCurrent = PlayerPrefs.GetInt("Health", 100);
            playerData.lastHealth = playerData.healthCurrent;
            playerData.energyCurrent = PlayerPrefs.GetInt("Energy", 100);
            playerData.fulnessCurrent = PlayerPrefs.GetInt("Fullnes", 100);
			playerData.warmcurrent = PlayerPrefs.GetInt("Warm", 100);
			balanceBar.balanceValue = PlayerPrefs.GetFloat("BalanceValue", 70f);
            

			// The position is restored only when all six keys exist. The saved Y was truncated to
			// an int, and 1 is added at 358 and again at 360, so a saved 10.7 places the player at
			// 12.
			if(PlayerPrefs.HasKey("PPX") && PlayerPrefs.HasKey("PPY") && PlayerPrefs.HasKey("PPZ") && PlayerPrefs.HasKey("PRX") && PlayerPrefs.HasKey("PRY") && PlayerPrefs.HasKey("PRZ"))
			{
				Vector3 ppos = new Vector3(PlayerPrefs.GetInt("PPX"), PlayerPrefs.GetInt("PPY") + 1, PlayerPrefs.GetInt("PPZ"));
				Vector3 prot = new Vector3(PlayerPrefs.GetInt("PRX"), PlayerPrefs.GetInt("PRY"), PlayerPrefs.GetInt("PRZ"));
				GameObject.Find("FPSController").transform.position = ppos + new Vector3(0, 1, 0);
				GameObject.Find("FPSController").transform.rotation = Quaternion.Euler(prot);
			}

			// Rebuilds Slots from keys named after each Slot value. Slots must not already hold
			// that slot, because Dictionary.Add throws on a duplicate key.
			foreach (Slot item in System.Enum.GetValues(typeof(Slot)))
			{
				if (PlayerPrefs.HasKey(item.ToString()))
				{
					Slots.Add(item, ItemsSetup.Instance.GetType(PlayerPrefs.GetString(item.ToString())));
				}
			}

			// Clothing bonuses are not saved, so LoadWear reapplies the visuals and max-stat
			// bonuses for each worn item.
			foreach (ItemType it in Slots.Values)
			{
				LoadWear(it);
			}

			// Replaces the per-pickup increments with the number of distinct types now in the
			// backpack.
			playerData.InventorySize = InventoryBackpack.Instance.itemsDictionary.Count;
            
		}

		/// <summary>
		/// Mirrors LoadAllItems key by key. Position and rotation are stored as truncated ints, and
		/// the four stats as ints.
		/// </summary>
		public void SaveAllItems()
		{//сохраним параметры игрока
       		Vector3 ppos = GameObject.Find("FPSController").transform.position;
			Vector3 prot = GameObject.Find("FPSController").transform.rotation.eulerAngles;
			
			PlayerPrefs.SetInt("PPX", (int)ppos.x);
			PlayerPrefs.SetInt("PPY", (int)ppos.y);
			PlayerPrefs.SetInt("PPZ", (int)ppos.z);
			PlayerPrefs.SetInt("PRX", (int)prot.x);
			PlayerPrefs.SetInt("PRY", (int)prot.y);
			PlayerPrefs.SetInt("PRZ", (int)prot.z);
			PlayerPrefs.SetInt("Day", Day);



			PlayerPrefs.SetInt("scores", scores);
			PlayerPrefs.SetInt("playerXP",playerXP);
			PlayerPrefs.SetInt("playerLVL",playerLVL);
			
			PlayerPrefs.SetFloat("daytime",GameObject.Find("DayNightSurvival").GetComponent<DayNightSurvival>().stime);	//save time
			PlayerPrefs.SetFloat("BalanceValue",balanceBar.balanceValue);//баланс игрока



			PlayerPrefs.SetInt("Health", (int)playerData.healthCurrent);
			PlayerPrefs.SetInt("Energy", (int)playerData.energyCurrent);
			PlayerPrefs.SetInt("Fullnes", (int)playerData.fulnessCurrent);
			PlayerPrefs.SetInt("Warm", (int)playerData.warmcurrent);
			

			for (int i = 0; i < weaponController.weapons.Length; i++)
			{
				PlayerPrefs.SetFloat("WeaponDurability" + i, weaponController.weapons[i].Durability);
			}

			// Types not held are written as 0, so counts from an earlier save are overwritten.
			foreach (ItemType item in System.Enum.GetValues(typeof(ItemType)))
			{
				SaveItem(item);
			}

			// Only occupied slots are written, with the item type's name as the value.
			foreach (Slot item in Slots.Keys)
			{
				PlayerPrefs.SetString(item.ToString(), Slots[item].ToString());
			}

		}

		public IEnumerator offsave ()
		{
			yield return new WaitForSeconds(4);
		}


		/// <summary>
		/// Uses the key "item" + the numeric enum value, the same key LoadItem and ClearItem use.
		/// </summary>
		private void SaveItem(ItemType it)
		{
			if (InventoryBackpack.Instance.itemsDictionary.ContainsKey(it) && InventoryBackpack.Instance.itemsDictionary[it].count>0)
			{
				PlayerPrefs.SetInt("item" + (int)it, InventoryBackpack.Instance.itemsDictionary[it].count);
			}
			else
			{
				PlayerPrefs.SetInt("item" + (int)it, 0);
			}
         
		}

		private void LoadItem(ItemType it)
		{
			// A missing key counts as 0. For a saved 3 with one unit already held, the loop below
			// calls LootTheItem twice.
			int c = PlayerPrefs.HasKey("item" + (int)it) ? PlayerPrefs.GetInt("item" + (int)it) : 0;

			// Kinds already held (the starting fists) are only topped up to the saved count.
			for (int i = InventoryBackpack.Instance.Count(it); i < c; i++)
			{
				LootTheItem(it);
			}
              
		}

		/// <summary>
		/// Does nothing unless scores cover the cost. Otherwise it deducts the cost, restores full
		/// health, hides the lose screen and resumes time. Time.timeScale is set directly here
		/// rather than through SetPause, so gameState is not changed.
		/// </summary>
		public void NewLife()
		{
			Debug.Log("QWE");

			if (scores>=scoresToNewLife)
			{
			    scores-= scoresToNewLife;
				playerController.playerData.healthCurrent = playerController.playerData.healthMax;
				playerController.playerData.lastHealth = playerController.playerData.healthMax;
		        ShowJOY();
                Time.timeScale = 1;
				playerController.isActive = true;	
				ScreenLose.SetActive(false); 
				Debug.Log("RELOAD");
				GameObject.Find("LANRIDORFlurry").GetComponent<LANRIDORFlurry>().pSetEventNameKeyVal("UseTotemOfRes","UseTotemOfRes","resume");
			}			
		}


		/// <summary>
		/// Adds energy with no clamping in this method.
		/// </summary>
		public void AddEnergy(int x)
		{
			playerData.energyCurrent += x;
		}

		/// <summary>
		/// Requires only that Meat is a key in the backpack, not that its count is positive.
		/// FriedMeat is added first, and Meat is consumed only if that addition fit. The inventory
		/// closes and the fry sound plays either way.
		/// </summary>
		public void Cook()
		{
			bool have = InventoryBackpack.Instance.itemsDictionary.ContainsKey(ItemType.Meat);

			if (have && canCook)
			{
				LootTheItem(ItemType.FriedMeat);
				if (canloot)
                ConsumeItem(ItemType.Meat);
				weaponController.CloseInventory();
				soundFry.Play();
			}

        }

		/// <summary>
		/// Adds the result first and consumes ingredients only if it fit. Ingredient counts are not
		/// checked here; ConsumeItem returns false for a missing type. A recipe of 2 Wood and 1
		/// Stone makes three ConsumeItem calls.
		/// </summary>
		public void CraftItem(CraftingRecipe craftingRecipe)
		{     
            LootTheItem(craftingRecipe.result);           

            if (canloot)
            {
                foreach (CraftingIngredient ingredient in craftingRecipe.ingredients)
                {   
					for (int i = 0; i < ingredient.count; i++)
					{
						ConsumeItem(ingredient.type);
					}
                }
            }
		}

        /// <summary>
        /// UI entry point; the int is cast straight to ItemType.
        /// </summary>
        public void UseItem(int type)
        {            
            CreateItem((ItemType)type);
        }

		/// <summary>
		/// The isBuild argument is ignored: it becomes true exactly when a prefab is given. The
		/// clone is placed at the raycast hit plus the player's forward vector, then handed to
		/// creator.UpdateObj2 with the item's buildMode.
		/// </summary>
		private GameObject CreateObject(ItemType it, GameObject go, Quaternion q, Vector3 voffset, bool isBuild = false, int type = -1)
    	{

			if (go!=null)
			{
				isBuild = true;
				go = Instantiate(go, hitInfo.point + playerController.transform.forward, go.transform.rotation);
				creator.UpdateObj2(go,  ItemsSetup.Instance.itemsDictionary[it].buildMode);
			}
			else
			{
				isBuild = false;
			}
			
			go.transform.rotation = q;
			
	        if (isBuild)
	        {
	            // Moves the clone out of view to y = -1000; when type ≥ 0, creator.obj is set to
	            // refer to it.
	            go.transform.position = new Vector3(0f, -1000f, 0);
				if (type>=0)
				{
					creator.obj = go;	
					// Scaling the build, cancel and slider controls to 1 makes them visible.
					btnCreator.transform.localScale = new Vector3(1, 1, 1);
					btnCreatorCancel.transform.localScale = new Vector3(1, 1, 1);
					Slider.transform.localScale = new Vector3(1, 1, 1);
					creator.objtype = it;			
				}
	        }
	        else
	        {
	            ConsumeItem(it);
	        }

	        weaponController.CloseInventory();
	        return go;
	    }

        /// <summary>
        /// Builds only when the downward ray from the player hits something. It passes type 1, so
        /// the build controls are shown and creator is given the clone.
        /// </summary>
        public void CreateItem(ItemType type)
        {
			ItemStats stats = ItemsSetup.Instance.itemsDictionary[type];

            if (Physics.Raycast(playerController.transform.position, -Vector3.up,out hitInfo))
            {
                CreateObject(stats.type, stats.prefab, stats.prefab.transform.rotation, new Vector3(0f, 0f, 0f), true,1);
            }
		}

		/// <summary>
		/// An enter while not climbing records the rope and shows the down button for an upper rope
		/// or the up button otherwise. Any exit, or an enter while climbing, clears the rope and
		/// hides both buttons.
		/// </summary>
		public void ProcessTravel(Collider other, bool isEnter)
		{
			if (isEnter && !isClimb)
			{
				travelRopeInRange = other;
                if (other.gameObject.GetComponent<TravelRope>().upper)
                {
                    btnRopeDown.SetActive(true);
                }
                else
                {
                    btnRopeUp.SetActive(true);
                }
			}
			else
			{
				travelRopeInRange = null;
                btnRopeUp.SetActive(false);
                btnRopeDown.SetActive(false);
			}
		}

		/// <summary>
		/// Shows the rope button on enter unless the rock already has a rope, and hides it on exit.
		/// </summary>
		public void ProcessRope(Collider other, bool isEnter)
		{
			btnRope.SetActive(isEnter);

			if (isEnter)
			{
				travelRockInRange = other;
				if (travelRockInRange.GetComponent<TravelRock>().HaveRope())
				{
					btnRope.SetActive(false);
				}
			}
			else
			{
				travelRockInRange = null;
			}
		}

		/// <summary>
		/// WarmResistance is 3 inside the zone and 999999 outside it.
		/// </summary>
		public void ProcessRadiation(Collider other, bool isEnter)
		{
			if(isEnter)
			{
				playerData.WarmResistance = 3;
			}
			else
			{
				playerData.WarmResistance = 999999f;
			}
		}

		/// <summary>
		/// Adds the collider on enter and removes it on exit, never adding duplicates; btnLoot
		/// follows the latest event.
		/// </summary>
		public void ProcessLoot(Collider other, bool isEnter)
		{
			btnLoot.SetActive(isEnter);

			if (isEnter)
			{
				if (!lootsInRange.Contains(other))
				{
					lootsInRange.Add(other);
				}
			}
			else
			{
				if (lootsInRange.Contains(other))
				{
					lootsInRange.Remove(other);
				}
			}
		}

		/// <summary>
		/// Marks the player as climbing even when no rope is in range, then calls the rope's Travel
		/// with the flag inverted.
		/// </summary>
		public void Travel(bool toDown)
		{
			isClimb = true;

			if (travelRopeInRange != null)
			{
				travelRopeInRange.GetComponent<TravelRope>().Travel(!toDown);
			}			
		}

		/// <summary>
		/// Ties a rope only if one is held and the "travel" + rock-name key is 0 or missing. It
		/// removes one Rope, activates the rock's "Rope" child and calls SetupRope. Without a rope,
		/// the activeInHierarchy check keeps the hint from starting a second timer while it is
		/// shown.
		/// </summary>
		public void TieTheRope()
		{
			if (InventoryBackpack.Instance.HaveItem(ItemType.Rope))
            {
                if (PlayerPrefs.GetInt("travel" + travelRockInRange.gameObject.name, 0) == 0)
                {
                    InventoryBackpack.Instance.RemoveItem(ItemType.Rope);
                    travelRockInRange.transform.Find("Rope").gameObject.SetActive(true);
                    travelRockInRange.GetComponent<TravelRock>().SetupRope();
                }
            }
            else
            {
                if (!ropeInfo.activeInHierarchy)
                {
                    ropeInfo.SetActive(true);
                    StartCoroutine(removeRopeInfo());
                }				
			}
		}

        private IEnumerator removeRopeInfo()
        {
            yield return new WaitForSeconds(2);
            ropeInfo.SetActive(false);
        }

		public void LootTheWater()
		{
			LootTheItem(ItemType.Bottle, 1);
		}

        /// <summary>
        /// Fires "WorkDone" 0.5 s after "Work", but only if the player is still human.
        /// </summary>
        private IEnumerator LootTimer()
        {            
                 yield return new WaitForSeconds(0.5f);                
                if (balanceBar.currentType == PolymorphType.Human)
                {
                    humanAnim.SetTrigger("WorkDone");
                }
        }


		/// <summary>
		/// Gathers from the first non-null collider in range. Direct loot adds items and may
		/// destroy the object, a container opens the box panel, and a money treasure adds to
		/// scores.
		/// </summary>
		public void LootTheItem()
		{
            bool canCollect = true;
            // The work animation plays whenever the list is non-empty, even if every entry is a
            // destroyed object.
            if (lootsInRange.Count > 0)
            {
                if (balanceBar.currentType == PolymorphType.Human)
                {
                    humanAnim.SetTrigger("Work");
                    StartCoroutine(LootTimer());
                }                
            }
            if (lootsInRange.Where(l => l != null).Count() > 0)
            {
                Collider col = lootsInRange.Where(l => l != null).FirstOrDefault();
                LootItem item = col.GetComponent<LootItem>();
                if (item != null)
                {
                    if (!item.IsMoneyTresure)
                    {
                        if (item.doDestroyObject)
                        {
                            weaponController.playingPanel.SetActive(true);
                            if (item.type == ItemType.Fish)
                            {
                                // Random.Range(0, 100) on ints returns 0–99, so a value below 20
                                // gives a 20% chance of one fish.
                                if (Random.Range(0, 100) < 20)
                                {
                                    LootTheItem(item);
                                }
                            }
                            else if (item.IsWater)
                            {
                                LootTheItem(ItemType.Bottle, 1);
                            }
                            else
                            {
                                int i = 0;
                                // The index only moves forward when an entry is skipped because
                                // the backpack is full; a looted entry is removed from whatToLoot,
                                // startCount and P alike, so the same index now points to the next one.
                                while (i < item.whatToLoot.Count)
                                {
                                    // Starts from startCount[i] and rolls once for each j from
                                    // startCount + 1 up to count − 1, each roll adding one with
                                    // chance P[i]%. With startCount 1, count 4 and P 50, j = 2 and
                                    // 3 give two rolls, for a result of 1 to 3.
                                    int lootCount = item.startCount[i];

                                    // InventorySize counts distinct types. When it is full and
                                    // this type is not held yet, the entry is skipped and stays on
                                    // the object.
                                    if (playerData.InventorySize == playerData.InventoryMaxSize && !InventoryBackpack.Instance.itemsDictionary.ContainsKey(item.whatToLoot[i].type))
                                    {
                                        canCollect = false;
                                        i++;
                                    }
                                    else
                                    {
                                        for (int j = item.startCount[i] + 1; j < item.whatToLoot[i].count; j++)
                                        {
                                            if (Random.Range(0, 100) < item.P[i])
                                            {
                                                lootCount++;
                                            }
                                        }

                                        LootTheItem(item.whatToLoot[i].type, lootCount);
                                        item.whatToLoot.RemoveAt(i);
                                        item.startCount.RemoveAt(i);
                                        item.P.RemoveAt(i);
                                    }
                                }
                            }
                            SetPause(false);
                            // The object is destroyed only when every entry fit; water sources are
                            // never destroyed here.
                            if (canCollect && !item.IsWater)
                            {
                                Destroy(item.gameObject);
                                btnLoot.SetActive(false);
                            }

                            if (!canCollect)
                            {
                                StartCoroutine(InventoryIsFull());
                            }
                        }
                        else
                        {
                            // Containers pause the game and move their contents into the box panel
                            // instead of the backpack.
                            SetPause(true);
                            weaponController.BoxPanel.SetActive(true);
                            weaponController.playingPanel.SetActive(false);
                            Loot2backpack(item);
                            btnLoot.SetActive(false);
                        }
                    }
                    else
                    {
                        // The treasure's money goes to scores, and its object is not destroyed in
                        // this method.
                        scores += item.money;
                    }
                }
				// canloot holds whatever the most recent pickup set. After a container, a money
				// treasure or a failed fish roll, it still reflects an earlier pickup.
				if (canloot)
				{
				// Only finite loot, or a collider without a LootItem, leaves the range list.
				if (item == null || item.isFinite)
                {	
					if (lootsInRange.Contains(col))
					{
						lootsInRange.Remove(col);
					}
				}
				
				if (lootsInRange.Count <= 0)
				{
					btnLoot.SetActive(false);
                }
				}
            }
            else
			{
				// No live entries remain, so the stale null entries are cleared as well.
				btnLoot.SetActive(false);
				lootsInRange.Clear();
			}
		}

        public void LootTheItem(LootItem item)
        {
            LootTheItem(item.type);
        }

        /// <summary>
        /// Points BoxPack at this container and copies its sizes. It refreshes the player's
        /// backpack view inside the box, then flattens whatToLoot into parallel type and count
        /// arrays.
        /// </summary>
        public void Loot2backpack(LootItem item)
        {
            //Вещи контейнера
            BoxPack.Instance.loot = item;
            BoxPack.Instance.MaxSize = item.MaxSize;
            BoxPack.Instance.CurrentSize = item.CurrenSize;
            InventoryBackpackBox.Instance.GatherAllitem(); //для своего рюкзака
            
            ItemType[] type = new ItemType[item.whatToLoot.Count];
            int[] count = new int[item.whatToLoot.Count];

            for (int i = 0; i < item.whatToLoot.Count; i++)
            {
                print(item.whatToLoot[i].type);
                type[i] = item.whatToLoot[i].type;
                count[i] = item.whatToLoot[i].count;
            }
            Loot2backpack(type, count);
        }

        public void Loot2backpack(ItemType[] type, int[] count)
        {
            BoxPack.Instance.gridLayoutGroup.enabled = true;
            BoxPack.Instance.UpdateItemCount(type, count);            
        }

        /// <summary>
        /// Writes the box's current contents back into the container before clearing. The read has
        /// to come first, because both box views are emptied for every known item type afterwards.
        /// </summary>
        public void poot2backpack()
        {
            List<ItemType> type = new List<ItemType>();
            List<int> count = new List<int>();

            foreach (ItemType item in System.Enum.GetValues(typeof(ItemType)))
            {
                if (BoxPack.Instance.itemsDictionary.ContainsKey(item))
                {
                    type.Add(item);
                    count.Add(BoxPack.Instance.itemsDictionary[item].count);
                }
            }
            poot2backpack(type, count);
            
            foreach (ItemType item in ItemsSetup.Instance.itemsDictionary.Keys)
            {                
                BoxPack.Instance.RemoveItem(item, true);
            }
            foreach (ItemType item in ItemsSetup.Instance.itemsDictionary.Keys)
            {                
                InventoryBackpackBox.Instance.RemoveItem(item, true);
            }
        }

        /// <summary>
        /// Replaces the container's list in enum order. count must be at least as long as type,
        /// since it is indexed by the same i.
        /// </summary>
        public void poot2backpack(List<ItemType> type, List<int> count)
        {
            BoxPack.Instance.loot.whatToLoot = new List<CraftingIngredient>();
            for (int i = 0; i < type.Count; i++)
            {                
                BoxPack.Instance.loot.whatToLoot.Add(new CraftingIngredient());
                BoxPack.Instance.loot.whatToLoot[i].type = type[i];
                BoxPack.Instance.loot.whatToLoot[i].count = count[i];
            }
        }

        /// <summary>
        /// Repeats single pickups. Each one can fail independently, and canloot ends up reflecting
        /// the last one.
        /// </summary>
        public void LootTheItem(ItemType itemType, int count)
        {
            for (int i = 0; i < count; i++)
            {
                LootTheItem(itemType);
            }
        }

		/// <summary>
		/// A type already held gains one unit with no size check. A new type needs InventorySize
		/// &lt; InventoryMaxSize and uses one slot. With size 10 of max 10, more Wood is accepted
		/// if Wood is held, but a first Fiber is rejected with "Can`t loot".
		/// </summary>
		public void LootTheItem(ItemType type)
		{           
			InventoryBackpack.Instance.gridLayoutGroup.enabled = true;

			int newCount = 0;
           //обработка пополнения
            
            if (InventoryBackpack.Instance.itemsDictionary.ContainsKey(type))
            {
                newCount = InventoryBackpack.Instance.itemsDictionary[type].count + 1;
                canloot = true;
            }
            else
            {
                if (playerData.InventorySize < playerData.InventoryMaxSize)
                {
                    Instance.playerData.InventorySize++;
                    Instance.canloot = true;
                    newCount = 1;
                }
                else
                {
                    lootJournal.AddText("Can`t loot", true);
                    Instance.canloot = false;
                    newCount = 0;
                }
            }
            if (canloot)
            {
                InventoryBackpack.Instance.UpdateItemCount(type, newCount);
                InventoryHotPanel.Instance.UpdateItemCount(type, newCount);
                RecipeDetails.Instance.UpdateCount();
                RecipesWindow.Instance.UpdateAvailability();
                Instance.lootJournal.ImageRes.enabled = true;
                Instance.lootJournal.ImageRes.gameObject.transform.parent.GetComponent<Image>().enabled = true;
                lootJournal.ImageRes.sprite = ItemsSetup.Instance.itemsDictionary[type].inventoryItemSprite;
                lootJournal.AddText(string.Format(lootPhraseFormat, ItemsSetup.Instance.itemsDictionary[type].itemName), true);
            }

        }

        /// <summary>
        /// Uses scaled time, so the message stays up while the game is paused.
        /// </summary>
        private IEnumerator InventoryIsFull()
        {
            inventoryIsFullInfo.SetActive(true);
            yield return new WaitForSeconds(2.5f);
            inventoryIsFullInfo.SetActive(false);
        }

        public void UpdateItems()
        {
        }

        /// <summary>
        /// Removes one unit and pushes the reduced count to the hot panel and recipe windows. It
        /// returns false, changing nothing, when the type is absent or its count is 0.
        /// </summary>
        public bool ConsumeItem(ItemType type)
		{
			if (InventoryBackpack.Instance.itemsDictionary.ContainsKey(type) && InventoryBackpack.Instance.itemsDictionary[type].count > 0)
			{
				int count = InventoryBackpack.Instance.itemsDictionary[type].count;
				count--;

                InventoryBackpack.Instance.RemoveItem(type);
				InventoryHotPanel.Instance.UpdateItemCount(type, count);
                RecipeDetails.Instance.UpdateCount();
                RecipesWindow.Instance.UpdateAvailability();

				return true;
			}

			return false;
		}

        /// <summary>
        /// Decrements playerData.counterGathered at the item type's index rather than the backpack.
        /// It returns false once that counter is 0.
        /// </summary>
        public bool ConsumeItem(LootItem item)
        {
            if (playerData.counterGathered[(int)item.type] > 0)
            {
                playerData.counterGathered[(int)item.type]--;
                return true;
            }

            return false;
        }
        
		/// <summary>
		/// The type must already be in the backpack, or the dictionary lookup throws;
		/// LoadStartingLoots loots Fists before equipping them. The equipped panel gets its own
		/// clone of the item, whose parentInventory is the backpack.
		/// </summary>
		public void Equip(ItemType type)
		{
			WeaponsStrenght.Instance.screenItem.ToolImage.sprite = ItemsSetup.Instance.itemsDictionary[type].inventoryItemSprite;


            InventoryItem item = InventoryBackpack.Instance.itemsDictionary[type];
            InventoryItem newItem = Instantiate(item);
            newItem.parentInventory = InventoryBackpack.Instance;

			InventoryEquipped.Instance.AddItem(newItem);

			weaponController.ChangeWeaponTo(type);
		}

		/// <summary>
		/// ConsumeItem runs first, so a held item is used up even in wolf form. A wolf still gets
		/// the stats when nothing was held. AntiRad also adds 25 warmth, capped at 100.
		/// </summary>
		public void Eat(ItemType type)
		{
            ItemStats stats = ItemsSetup.Instance.itemsDictionary[type];

			if (stats is FoodStats)
			{
				FoodStats food = stats as FoodStats;

				if (ConsumeItem(type) || balanceBar.currentType == PolymorphType.Wolf)
				{
					playerData.ChangeStats(food.healingAmount, food.energyAmount, food.fulnessAmount, food.oxygenAmount, food.waterAmount);
					soundEat.Play();

					if (type == ItemType.AntiRad)
					{
						playerData.warmcurrent = Mathf.Min(100, playerData.warmcurrent + 25);
					}
				}
			}
		}

		/// <summary>
		/// Shows the clothing sprite and type on the slot widget matching clothes.slot; other slot
		/// values change nothing.
		/// </summary>
		public void UpdateWear(ClothesStats clothes)
		{
			switch (clothes.slot)
			{
			case Slot.head:
				Head.SlotImage.sprite = clothes.inventoryItemSprite;
				Head.Type = clothes.type;
				break;
			case Slot.body:
				Body.SlotImage.sprite = clothes.inventoryItemSprite;
				Body.Type = clothes.type;
				break;
			case Slot.hand:
				Hands.SlotImage.sprite = clothes.inventoryItemSprite;
				Hands.Type = clothes.type;
				break;
			case Slot.lags:
				Lags.SlotImage.sprite = clothes.inventoryItemSprite;
				Lags.Type = clothes.type;
				break;
			case Slot.steps:
				Steps.SlotImage.sprite = clothes.inventoryItemSprite;
				Steps.Type = clothes.type;
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// Works only when the slot is empty and one unit is consumed. It records the slot, updates
		/// the widget and adds the max-stat bonuses. Wearing into an occupied slot leaves the item
		/// in the backpack.
		/// </summary>
		public void Wear(ItemType type)
		{
			ItemStats stats = ItemsSetup.Instance.itemsDictionary[type];

			if (stats is ClothesStats)
			{
				ClothesStats clothes = stats as ClothesStats;

				if (!Slots.ContainsKey(clothes.slot) && ConsumeItem(type))
				{
					Slots.Add(clothes.slot, type);

					UpdateWear(clothes);

					playerData.ChangeMaxStats(clothes.AddHealth, clothes.AddEnergy, clothes.AddWarm, clothes.WarmCoaf,clothes.BagSlotAdd);
				}
			}
		}

		/// <summary>
		/// Used during loading. It reapplies the widget and bonuses without consuming anything,
		/// provided Slots already has the slot.
		/// </summary>
		public void LoadWear(ItemType type)
		{
			ItemStats stats = ItemsSetup.Instance.itemsDictionary[type];

			if (stats is ClothesStats)
			{
				ClothesStats clothes = stats as ClothesStats;

				if (Slots.ContainsKey(clothes.slot))
				{
					UpdateWear(clothes);
					playerData.ChangeMaxStats(clothes.AddHealth, clothes.AddEnergy, clothes.AddWarm, clothes.WarmCoaf,clothes.BagSlotAdd);
				}
			}
		}

		/// <summary>
		/// on pauses the game, hides the game GUI, shows the intro and makes the joystick's first
		/// child image transparent; off reverses each step.
		/// </summary>
		public void SwitchIntro(bool on)
		{
			SetPause(!on);

			ScreenGameGUI.SetActive(!on);
			intro.SetActive(on);

			Color c = Color.white;
			if (on)
			{
				c.a = 0;
			}

			joy.transform.GetChild(0).GetComponent<Image>().color = c;
		}

		/// <summary>
		/// The first call shows the tutorial, pauses the game and writes the "tutor" key. Later
		/// calls only unpause.
		/// </summary>
		public void OpenTutor()
		{            
			tutorOpened = PlayerPrefs.HasKey("tutor");
			if (tutorOpened)
			{                
				SetPause(false);
			}
			else
			{
				tutor.SetActive(true);
				SetPause(true);
				tutorOpened = true;                
				PlayerPrefs.SetString("tutor", "true");
			}

		}

		public void HideJOY()
		{
			joy.GetComponent<Canvas> ().enabled = false;
			joystickImage.enabled = false;
		}

		public void ShowJOY()
		{
			joy.GetComponent<Canvas> ().enabled = true;
			joystickImage.enabled = true;
		}

		public void LoadMission()
		{
			SwitchIntro(true);	
			// Start checks "tutor_", so the intro is not shown again after this.
			PlayerPrefs.SetInt("tutor_",1);//отметить, что туториал уже был
		}	

		/// <summary>
		/// Saves money and loads "menu", then resets timeScale so the next scene does not start
		/// paused.
		/// </summary>
		public void LoadMenu()
		{
			PlayerPrefs.SetInt("money", playerController.money);
			Application.LoadLevel("menu");
			Time.timeScale = 1f;
		}

		/// <summary>
		/// Wipes all saved data. It then rewrites "tutor" and "t", and leaves "tutor_" deleted, so
		/// the intro shows again on reload. The reload waits 0.7 s and is handled in Update.
		/// </summary>
		public void Replay()
		{
			PlayerPrefs.DeleteAll();
			
			PlayerPrefs.DeleteKey("PPX");
			PlayerPrefs.DeleteKey("PPY");
			PlayerPrefs.DeleteKey("PPZ");
			PlayerPrefs.DeleteKey("PRX");
			PlayerPrefs.DeleteKey("PRY");
			PlayerPrefs.DeleteKey("PRZ");
			
			PlayerPrefs.DeleteKey("L1PX");
			PlayerPrefs.DeleteKey("L1PY");
			PlayerPrefs.DeleteKey("L1PZ");
			PlayerPrefs.DeleteKey("L1RX");
			PlayerPrefs.DeleteKey("L1RY");
			PlayerPrefs.DeleteKey("L1RZ");
			
			PlayerPrefs.DeleteKey("L2PX");
			PlayerPrefs.DeleteKey("L2PY");
			PlayerPrefs.DeleteKey("L2PZ");
			PlayerPrefs.DeleteKey("L2RX");
			PlayerPrefs.DeleteKey("L2RY");
			PlayerPrefs.DeleteKey("L2RZ");

			PlayerPrefs.DeleteKey("L3PX");
			PlayerPrefs.DeleteKey("L3PY");
			PlayerPrefs.DeleteKey("L3PZ");
			PlayerPrefs.DeleteKey("L3RX");
			PlayerPrefs.DeleteKey("L3RY");
			PlayerPrefs.DeleteKey("L3RZ");

			PlayerPrefs.DeleteKey("L4PX");
			PlayerPrefs.DeleteKey("L4PY");
			PlayerPrefs.DeleteKey("L4PZ");
			PlayerPrefs.DeleteKey("L4RX");
			PlayerPrefs.DeleteKey("L4RY");
			PlayerPrefs.DeleteKey("L4RZ");

			PlayerPrefs.DeleteKey("L5PX");
			PlayerPrefs.DeleteKey("L5PY");
			PlayerPrefs.DeleteKey("L5PZ");
			PlayerPrefs.DeleteKey("L5RX");
			PlayerPrefs.DeleteKey("L5RY");
			PlayerPrefs.DeleteKey("L5RZ");

			PlayerPrefs.DeleteKey("Day");
			PlayerPrefs.DeleteKey("scores");
			PlayerPrefs.DeleteKey("playerXP");
			PlayerPrefs.DeleteKey("playerLVL");

			
			PlayerPrefs.DeleteKey("Health");
			PlayerPrefs.DeleteKey("Energy");
			PlayerPrefs.DeleteKey("Fullnes");
			PlayerPrefs.DeleteKey("Warm");

			foreach (ItemType item in System.Enum.GetValues(typeof(ItemType)))
			{
				ClearItem(item);
			}

			foreach (Slot item in Slots.Keys)
			{
				PlayerPrefs.DeleteKey(item.ToString());
			}
			
            PlayerPrefs.SetString("tutor", "true");
            PlayerPrefs.SetInt("t", 1);

            reloadPending = true;
		}

		private void ClearItem(ItemType it)
		{
			PlayerPrefs.DeleteKey("item" + (int)it);
		}

		/// <summary>
		/// A timeScale of 0 also stops FixedUpdate and any WaitForSeconds timer. The step volume is
		/// scaled by 0.1 and back by 10, so calls must alternate to return it to its starting
		/// level: 1.0 → 0.1 → 1.0.
		/// </summary>
		public void SetPause(bool on)
		{
			if (on)
			{
				Time.timeScale = 0f;
				playerData.gameState = GameState.Pause;						
				HideJOY();
				soundMain.Play();
				soundStep.volume = soundStep.volume * 0.1f;
			}
			else
			{
				Time.timeScale = 1f;
				playerData.gameState = GameState.Play;
				ShowJOY();				
				soundMain.Stop();
				soundStep.volume = soundStep.volume * 10;
			}
		}


		/// <summary>
		/// Only true calls count. The ad shows on the 3rd, 6th, 9th and later multiples of three.
		/// </summary>
		public void ADSCounter(bool on)
		{
			if (on)
			{
                print(pauseCounter);             
                pauseCounter++;
                if (pauseCounter % 3 == 0)
				{
					GBNHZshow.Instance.ShowNow();
				}
			}
		}


		/// <summary>
		/// True only while doMakeBots is set and fewer than botMax bots exist.
		/// </summary>
		public bool CanMakeBot()
		{
			return doMakeBots && botNum < botMax;
		}

		private void LoadPartsOfMap()
		{
			for (int i = 0; i < PMapa.Length; i++)
			{
				if (PlayerPrefs.HasKey("Mapa" + (i + 1).ToString()))
				{
					PMapa[i].SetActive(false);
				}
			}
		}

		/// <summary>
		/// Must run before LoadAllItems so that LoadItem only tops the fists up to their saved
		/// count.
		/// </summary>
		private void LoadStartingLoots()
		{
			LootTheItem(ItemType.Fists);
			Equip(ItemType.Fists);
		}

		/// <summary>
		/// Caches the player transform and the Creator before Start loads the game. It finds both
		/// objects by name and reads a GetComponent result for each.
		/// </summary>
		void Awake()
		{
			playerData = GetComponent<PlayerData>();
			playerController.playerData = playerData;
			   
			pltr = GameObject.Find("FPSController").GetComponent<Transform>();
			creator = GameObject.Find("Creator").GetComponent<Creator>();
			creatorTr = GameObject.Find("Creator").GetComponent<Transform>();
		}

		/// <summary>
		/// On a first run ("tutor_" missing or 0), it hides the joystick, shows the intro and sets
		/// the balance to 70 in human form before loading.
		/// </summary>
		void Start()
		{
			LoadStartingLoots();
			if (PlayerPrefs.GetInt("tutor_", 0) == 0)
			{
				HideJOY();
				LoadMission();
				balanceBar.SetBalanceValue(70f, PolymorphType.Human);
			}
			LoadAllItems();
			LoadPartsOfMap();
		}

		void DayNightIndicatorControl()
		{
			// The indicator turns with the day clock: an stime of 90 gives a Z rotation of 90°,
			// and 0 gives 180°.
			dayNightIndicator.rotation = Quaternion.Euler(0, 0, 180 - daynight.stime);

			dayCounter.text = "DAY " + Day;
		}
		void FixedUpdate ()
		{
			 // Stats advance once per physics step, so they freeze while timeScale is 0.
			 playerData.UpdateStats();

            if (Input.GetKeyDown(KeyCode.P))
            {
                scores += 1000000;
            }
            DayNightIndicatorControl();
        }
		void Update()
        {
            // Unscaled time lets the reload countdown run even while the game is paused.
            if (reloadPending)
            {
                reloadTimer+=Time.unscaledDeltaTime;
                if (reloadTimer > 0.7f)
                    {
                                Application.LoadLevel("game");
                                Time.timeScale = 1f;
                                reloadPending = false;
                    }
            }
            
        }

    }
