// The start. It does the engine's part for the game's scripts: it makes the assets, builds each
// scene's objects in code as the game's scene would hold them (art is blank, named placeholders),
// loads the menu and runs frames while it reads typed commands. The engine is a stand-in
// (stubs/UnityEngine).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// The layer number is used twice: walls are put on layer 8, and the player's movement is given
	/// the mask 1 &lt;&lt; 8 = 256, so only that layer blocks it.
	/// </summary>
	const int WallLayer = 8;

	// The overworld, north at the top: # wall, E entrance, S Slime, W Wolf, X enemy spawner,
	// h Health Potion, m Mana Potion, s Sword, a Axe, o Shield, c Helmet.
	static readonly string[] map =
	{
		"##########",
		"#S...X..W#",
		"#E.......#",
		"#hhmsaoc.#",
		"##########",
	};

	/// <summary>
	/// These assets are plain objects and not game objects, so a scene load, which destroys only
	/// scene game objects, leaves them alone. Every scene builder below and every script that is
	/// handed them shares the same instances.
	/// </summary>
	public static ItemDatabaseObject database;
	public static InventoryObject potionInventory, weaponInventory;
	public static EquipmentSystem equipment;
	public static PotionObject healthPotion, manaPotion;
	public static WeaponObject sword, axe;
	public static OffHandObject shield;
	public static ArmorObject helmet;
	public static Enemy slime, wolf;
	public static Spell fireball, thunder, heal;
	/// <summary>
	/// Made through Engine.Prefab, so these objects and all children parented under them sit
	/// outside every scene. They get no Awake or Update, survive scene loads, and only their copies
	/// take part in the game.
	/// </summary>
	static GameObject slimePrefab, spellButtonPrefab, itemButtonPrefab, equipmentPrefab;

	public static void Main()
	{
		// Start must finish before the first command, because commands act on the menu scene that
		// it loads.
		Start();
		// Reading stops when a script quits through Application.Quit or when standard input ends,
		// where ReadLine gives null.
		for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
			Command(line);
	}

	/// <summary>
	/// The order matters. Reset clears any earlier run. Assets come before prefabs because the
	/// slime prefab points at the slime asset. The builders are registered before Load(0) runs the
	/// menu builder and then sends Awake and Start.
	/// </summary>
	public static void Start()
	{
		Engine.Reset();
		MakeAssets();
		MakePrefabs();
		// The keys are the build indices that SceneManager.LoadScene takes; loading one only
		// requests it, and the frame that follows builds it.
		Engine.scenes[0] = Menu;
		Engine.scenes[1] = Overworld;
		Engine.scenes[2] = BattleScene;
		Engine.scenes[3] = Status;
		Engine.Load(0);
	}

	public static void Command(string line)
	{
		// A count of 2 keeps the rest of the line whole, so "click New Game" gives the label "New
		// Game". A blank line gives no words, so FirstOrDefault returns null and the command is
		// ignored.
		var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		var argument = words.ElementAtOrDefault(1) ?? "";
		var numbers = argument.Split(' ');
		float value;
		switch (words.FirstOrDefault())
		{
			case null:
				break;
			case "click":
				Click(argument);
				break;
			// This case is taken only when the argument is exactly a name and a number. For "axis
			// Horizontal 1", axes["Horizontal"] becomes 1 and stays until changed, and
			// Input.GetAxisRaw returns it. Anything else falls to the default message.
			case "axis" when numbers.Length == 2 && float.TryParse(numbers[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value):
				Engine.axes[numbers[0]] = value;
				break;
			case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out value):
				// The count is the time divided by the 0.02 second frame, rounded. "wait 1" runs
				// 50 frames; a zero or negative time runs none. The loop stops early if a frame
				// quits.
				for (var i = 0; i < Math.Round(value / Time.deltaTime) && !Engine.quit; i++)
					Engine.Frame();
				break;
			case "show":
				Console.WriteLine("Scene " + Engine.loadedScene);
				// Only root objects are listed here, because Show walks their children itself.
				// SceneObjects leaves out the prefabs.
				foreach (var gameObject in Engine.SceneObjects.Where(o => o.transform.parent == null))
					Show(gameObject.transform, "");
				break;
			default:
				Console.WriteLine("Not understood: " + line.Trim() + " (commands: click LABEL, axis NAME VALUE, wait SECONDS, show)");
				break;
		}
	}

	// Presses the active button whose object name, or a text under it, reads the label.
	static void Click(string label)
	{
		// The search takes the first match among active scene objects, in the order they were
		// made. Buttons in a window that is switched off cannot be clicked. A label matches either
		// the button's own name or the text of any object below it.
		var button = Engine.SceneObjects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Button>())
			.FirstOrDefault(b => b != null && (b.gameObject.name == label || Below(b.transform).Any(t => t.GetComponent<Text>()?.text == label)));
		if (button == null)
		{
			Console.WriteLine("No button \"" + label + "\" here");
			return;
		}
		// A failing click handler is logged rather than thrown, so the command loop keeps running.
		try
		{
			button.onClick.Invoke();
		}
		catch (Exception e)
		{
			Debug.LogException(e);
		}
		// The click's frame; when it loads a scene, that scene's first frame too.
		var scene = Engine.loadedScene;
		// Frame ends by carrying out any load the click asked for, so comparing the scene before
		// and after shows whether one happened. Load has already sent Awake and Start, so the
		// second frame is the new scene's first Update.
		if (!Engine.quit)
			Engine.Frame();
		if (!Engine.quit && Engine.loadedScene != scene)
			Engine.Frame();
	}

	/// <summary>
	/// Lists every descendant depth-first, each before its own children, and leaves out the parent.
	/// For a parent with child A, where A holds B, the result is A, then B.
	/// </summary>
	static IEnumerable<Transform> Below(Transform parent) =>
		Enumerable.Range(0, parent.childCount).Select(parent.GetChild).SelectMany(child => Below(child).Prepend(child));

	/// <summary>
	/// An object that is switched off is skipped along with its whole subtree, because the check is
	/// on activeSelf before any recursion. Children are indented two spaces more than their parent.
	/// </summary>
	static void Show(Transform transform, string indent)
	{
		var gameObject = transform.gameObject;
		if (!gameObject.activeSelf)
			return;
		var line = indent + gameObject.name + " " + transform.position;
		var text = gameObject.GetComponent<Text>();
		if (text != null)
			line += " \"" + text.text + "\"";
		var image = gameObject.GetComponent<Image>();
		if (image != null && image.sprite != null)
			line += " sprite " + image.sprite.name;
		// The colour is printed only when it differs from white, so a tint such as red stands out
		// in the listing.
		if (image != null && !image.color.Equals(Color.white))
			line += " colour " + image.color;
		Console.WriteLine(line);
		for (var i = 0; i < transform.childCount; i++)
			Show(transform.GetChild(i), indent + "  ");
	}

	/// <summary>
	/// CreateInstance sends Awake before returning, so any asset's Awake runs while its name and
	/// every field set by the callers below are still at their defaults.
	/// </summary>
	static T Asset<T>(string name) where T : ScriptableObject, new()
	{
		var asset = ScriptableObject.CreateInstance<T>();
		asset.name = name;
		return asset;
	}

	static T Item<T>(string name) where T : ItemObject, new()
	{
		var item = Asset<T>(name);
		// Each item gets a blank sprite named after it, which Show prints as "sprite Sword" and so
		// on.
		item.sprite = new Sprite { name = name };
		return item;
	}

	static void MakeAssets()
	{
		healthPotion = Item<PotionObject>("Health Potion");
		healthPotion.potionType = PotionType.HealthPotion;
		healthPotion.restoredHealth = 5;
		healthPotion.exp = 10;
		manaPotion = Item<PotionObject>("Mana Potion");
		manaPotion.potionType = PotionType.ManaPotion;
		manaPotion.restoredMana = 5;
		manaPotion.exp = 10;
		healthPotion.animation = manaPotion.animation = new AnimatorOverrideController { name = "Drink" };
		sword = Item<WeaponObject>("Sword");
		sword.physicalDamage = 4;
		sword.accuracy = 95;
		axe = Item<WeaponObject>("Axe");
		axe.physicalDamage = 6;
		axe.accuracy = 80;
		shield = Item<OffHandObject>("Shield");
		shield.armor = 1;
		helmet = Item<ArmorObject>("Helmet");
		helmet.armor = 1;
		database = Asset<ItemDatabaseObject>("Item Database");
		// The six items are listed in the database here. OnAfterDeserialize is then called by
		// hand, since nothing in this program deserializes the asset that would trigger it.
		database.Items = new ItemObject[] { healthPotion, manaPotion, sword, axe, shield, helmet };
		database.OnAfterDeserialize();
		// The inventories are made after the database because Inventory hands each one the
		// database. Clear is called on each new inventory, before any script sees it.
		potionInventory = Inventory("Potion Inventory", "/potions.save");
		weaponInventory = Inventory("Weapon Inventory", "/weapons.save");
		equipment = Asset<EquipmentSystem>("Equipment");

		// The arguments go, in order: health, evasion, speed, armor, heat resistance, cold
		// resistance, exp and two attacks. The Slime therefore has 8 health, 50 heat resistance
		// and 40 exp; its Tackle does 2 physical damage at 80 accuracy.
		slime = MakeEnemy("Slime", 8, 10, 5, 0, 50, 0, 40, Attack("Tackle", 2, 0, 0, 80), Attack("Acid Spit", 0, 3, 0, 70));
		wolf = MakeEnemy("Wolf", 12, 20, 15, 1, 0, 50, 70, Attack("Bite", 3, 0, 0, 85), Attack("Frost Fang", 0, 0, 2, 90));

		// MakeSpell gives every spell 95 accuracy. Each spell's damage or heal amount is set after
		// it is made.
		fireball = MakeSpell("Fireball", "Heat", "enemy", 3);
		fireball.heatDamage = 5;
		thunder = MakeSpell("Thunder", "Nature", "enemy", 4);
		thunder.natureDamage = 4;
		heal = MakeSpell("Heal", "Nature", "self", 2);
		heal.isHeal = true;
		heal.heal = 5;
	}

	static InventoryObject Inventory(string name, string savePath)
	{
		var inventory = Asset<InventoryObject>(name);
		inventory.savePath = savePath;
		inventory.database = database;
		inventory.Clear();
		return inventory;
	}

	static EnemyAttack Attack(string name, int physical, int heat, int cold, int accuracy)
	{
		var attack = Asset<EnemyAttack>(name);
		// Both the asset name and the atttackName field get the same text. Every enemy attack
		// targets "player".
		attack.atttackName = name;
		attack.physicalDamage = physical;
		attack.heatDamage = heat;
		attack.coldDamage = cold;
		attack.accuracy = accuracy;
		attack.target = "player";
		attack.animation = new AnimatorOverrideController { name = name };
		return attack;
	}

	static Enemy MakeEnemy(string name, int health, int evasion, int speed, int armor, int heatResistance, int coldResistance, int exp, EnemyAttack attack1, EnemyAttack attack2)
	{
		var enemy = Asset<Enemy>(name);
		enemy.EnemyName = name;
		enemy.sprite = new Sprite { name = name };
		// Each enemy starts at full health: currentHealth equals maxHealth.
		enemy.maxHealth = enemy.currentHealth = health;
		enemy.evasion = evasion;
		enemy.speed = speed;
		enemy.armor = armor;
		enemy.heatResistance = heatResistance;
		enemy.coldResistance = coldResistance;
		enemy.exp = exp;
		enemy.attack1 = attack1;
		enemy.attack2 = attack2;
		return enemy;
	}

	static Spell MakeSpell(string name, string element, string target, int manaCost)
	{
		var spell = Asset<Spell>(name);
		spell.spellName = name;
		spell.element = element;
		spell.target = target;
		spell.manaCost = manaCost;
		spell.accuracy = 95;
		spell.animation = new AnimatorOverrideController { name = name };
		return spell;
	}

	/// <summary>
	/// This runs after MakeAssets because the slime prefab needs the slime asset. Components added
	/// to a prefab or to its children get no OnValidate or Awake, because they are not in a scene.
	/// </summary>
	static void MakePrefabs()
	{
		slimePrefab = Engine.Prefab("Slime");
		// Instantiate copies every field, so every spawned slime carries this same GUID,
		// "Slime-spawned".
		WorldObject(slimePrefab, "Enemy", "Slime-spawned");
		slimePrefab.AddComponent<WorldEnemy>().enemy = slime;
		spellButtonPrefab = ButtonPrefab("SpellButton");
		Label("Label", spellButtonPrefab.transform);
		itemButtonPrefab = ButtonPrefab("ItemButton");
		itemButtonPrefab.AddComponent<InventoryItem>();
		Label("Name", itemButtonPrefab.transform);
		Label("Amount", itemButtonPrefab.transform);
		equipmentPrefab = ButtonPrefab("EquipmentButton");
		equipmentPrefab.AddComponent<InventoryItem>();
		// The equipment button has an Icon child with its own Image next to its Name label.
		Panel("Icon", equipmentPrefab.transform).AddComponent<Image>();
		Label("Name", equipmentPrefab.transform);
	}

	static GameObject ButtonPrefab(string name)
	{
		var prefab = Engine.Prefab(name);
		prefab.AddComponent<Image>();
		prefab.AddComponent<Button>();
		return prefab;
	}

	/// <summary>
	/// Each panel gets a RectTransform. Because world position is not kept when parenting, a new
	/// panel sits at its parent's position. A panel made inactive hides itself and its subtree from
	/// Click and Show, and its scripts are not woken until it is switched on.
	/// </summary>
	static GameObject Panel(string name, Transform parent, bool active = true)
	{
		var panel = new GameObject(name, typeof(RectTransform));
		panel.transform.SetParent(parent, false);
		panel.SetActive(active);
		return panel;
	}

	static GameObject Label(string name, Transform parent, string text = "")
	{
		var label = Panel(name, parent);
		label.AddComponent<Text>().text = text;
		return label;
	}

	static GameObject Press(string name, Transform parent, UnityAction onClick, string text = null)
	{
		// The child label's text defaults to the button's name, so "click Status" finds the button
		// by either one.
		var button = Panel(name, parent);
		button.AddComponent<Image>();
		button.AddComponent<Button>().onClick.AddListener(onClick);
		Label("Text", button.transform, text ?? name);
		return button;
	}

	// A world object with a collider and its fixed GUID, set as the scene's data is loaded.
	static void WorldObject(GameObject gameObject, string tag, string guid)
	{
		gameObject.tag = tag;
		gameObject.AddComponent<CircleCollider2D>().radius = 0.3f;
		// The GUID is written into the new component's objectGUID field from a small JSON object.
		JsonUtility.FromJsonOverwrite("{\"objectGUID\":\"" + guid + "\"}", gameObject.AddComponent<UniqueID>());
	}

	/// <summary>
	/// Every scene builder runs inside Engine.Load with its depth raised. Awake and Start for all
	/// the scripts it adds therefore wait until the builder returns, when each field set here is
	/// already in place.
	/// </summary>
	static void Menu()
	{
		var player = new GameObject("PlayerData").AddComponent<PlayerData>();
		// The player data is handed the same static inventory and equipment assets that every
		// later scene uses.
		player.potionInventory = potionInventory;
		player.weaponInventory = weaponInventory;
		player.playerEquipment = equipment;
		new GameObject("WorldData").AddComponent<WorldData>();
		var spells = new GameObject("GlobalSpellList").AddComponent<GlobalSpellList>();
		spells.fireball = fireball;
		spells.thunder = thunder;
		spells.heal = heal;
		var menu = new GameObject("MenuScript").AddComponent<MenuScript>();
		// The canvas is a root object, so Show lists it and the New Game button below it.
		Press("New Game", Panel("Canvas", null).transform, menu.NewGame);
	}

	static void Overworld()
	{
		// Tile letters map to assets; '.' matches nothing, and for it no object is made.
		var items = new Dictionary<char, ItemObject> { ['h'] = healthPotion, ['m'] = manaPotion, ['s'] = sword, ['a'] = axe, ['o'] = shield, ['c'] = helmet };
		var enemies = new Dictionary<char, Enemy> { ['S'] = slime, ['W'] = wolf };
		var spawners = new List<EnemySpawner>();
		GameObject entrance = null;
		for (var row = 0; row < map.Length; row++)
			for (var x = 0; x < map[row].Length; x++)
			{
				var tile = map[row][x];
				// Y is flipped so that the first row, the north, has the greatest y. The 'E' in
				// row 2, column 1 lands at (1, 2), and the Slime in row 1 at (1, 3).
				var position = new Vector3(x, map.Length - 1 - row);
				// The GUID comes from the tile and its position, so it is the same each time the
				// scene is built. The Health Potion at column 1 of the bottom item row gets
				// "h-1-1".
				var guid = tile + "-" + x + "-" + position.y;
				GameObject gameObject = null;
				if (tile == '#')
				{
					gameObject = new GameObject("Wall") { layer = WallLayer };
					gameObject.AddComponent<CircleCollider2D>();
				}
				else if (tile == 'E')
					gameObject = entrance = new GameObject("Entrance");
				else if (tile == 'X')
				{
					gameObject = new GameObject("EnemySpawner");
					var spawner = gameObject.AddComponent<EnemySpawner>();
					spawner.enemy = slimePrefab;
					spawners.Add(spawner);
				}
				else if (items.TryGetValue(tile, out var item))
				{
					gameObject = new GameObject(item.name);
					WorldObject(gameObject, "Item", guid);
					gameObject.AddComponent<WorldItem>().itemData = item;
				}
				else if (enemies.TryGetValue(tile, out var enemy))
				{
					gameObject = new GameObject(enemy.name);
					WorldObject(gameObject, "Enemy", guid);
					var worldEnemy = gameObject.AddComponent<WorldEnemy>();
					worldEnemy.enemy = enemy;
					worldEnemy.battleSprite = enemy.sprite;
				}
				if (gameObject != null)
					gameObject.transform.position = position;
			}
		// Spawners are handed over in map order; this map has one.
		new GameObject("SpawnController").AddComponent<SpawnController>().spawnerList = spawners;

		var player = new GameObject("Player");
		// The player starts on the entrance tile; a map without an 'E' would leave entrance null
		// and throw here.
		player.transform.position = entrance.transform.position;
		var movePoint = new GameObject("MovePoint");
		// Because world position is not kept, the move point sits exactly on the player.
		movePoint.transform.SetParent(player.transform, false);
		var movement = player.AddComponent<MovementController>();
		movement.movePoint = movePoint.transform;
		movement.whatStopsMovement = 1 << WallLayer;
		var worldPlayer = player.AddComponent<WorldPlayer>();
		worldPlayer.entrancePoint = entrance;
		player.AddComponent<Animator>();
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<CircleCollider2D>().radius = 0.3f;

		var canvas = Panel("Canvas", null).transform;
		Press("Status", canvas, worldPlayer.StatusButton);
		Press("Escape", canvas, worldPlayer.Escape);
	}

	static GameObject Animation(string name, Transform parent)
	{
		var animation = Panel(name, parent, false);
		animation.AddComponent<Animator>();
		return animation;
	}

	/// <summary>
	/// The battle screen starts with its action text, magic window and item window switched off.
	/// Only the four action buttons under Buttons can be clicked at first.
	/// </summary>
	static void BattleScene()
	{
		var battle = new GameObject("Battle").AddComponent<Battle>();
		var canvas = Panel("Canvas", null).transform;
		battle.attackAnimation = new AnimatorOverrideController { name = "Slash" };
		battle.enemySprite = Panel("EnemySprite", canvas);
		battle.enemySprite.AddComponent<Image>();
		battle.enemyNameUI = Label("EnemyName", canvas);
		battle.enemyHealthUI = Label("EnemyHealth", canvas);
		battle.playerHealthUI = Label("PlayerHealth", canvas);
		battle.manaUI = Label("Mana", canvas);
		battle.enemySpriteAnimation = Animation("EnemyAnimation", canvas);
		battle.playerSpriteAnimation = Animation("PlayerAnimation", canvas);
		battle.itemAnimation = Animation("ItemAnimation", canvas);
		battle.actionTextPanel = Panel("ActionPanel", canvas, false);
		// The action text sits under ActionPanel, so it stays hidden until a script switches that
		// panel on.
		battle.actionText = Label("ActionText", battle.actionTextPanel.transform);
		battle.buttons = Panel("Buttons", canvas);
		Press("Attack", battle.buttons.transform, battle.AttackButton);
		Press("Magic", battle.buttons.transform, battle.MagicButton);
		Press("Item", battle.buttons.transform, battle.ItemWindowButton);
		Press("Escape", battle.buttons.transform, battle.Escape);
		battle.magicWindow = Panel("MagicWindow", canvas, false);
		battle.panelToAttachSpellButtonsTo = Panel("SpellPanel", battle.magicWindow.transform);
		battle.itemWindow = Panel("ItemWindow", canvas, false);
		battle.itemPanel = Panel("ItemPanel", battle.itemWindow.transform);
		// The battle gets the prefabs and copies them itself; the copies wake when they are made.
		battle.spellButtonPrefab = spellButtonPrefab;
		battle.itemButtonPrefab = itemButtonPrefab;
	}

	/// <summary>
	/// A slot is like Press but with an Icon image, and its label text differs from its object
	/// name. "Main Hand" and "EquipmentSlotMainHand" therefore click the same slot.
	/// </summary>
	static GameObject Slot(string name, string text, Transform parent, UnityAction onClick)
	{
		var slot = Panel(name, parent);
		slot.AddComponent<Image>();
		slot.AddComponent<Button>().onClick.AddListener(onClick);
		Panel("Icon", slot.transform).AddComponent<Image>();
		Label("Text", slot.transform, text);
		return slot;
	}

	static void Status()
	{
		var status = new GameObject("StatusUI").AddComponent<StatusUI>();
		var canvas = Panel("Canvas", null).transform;
		Press("Back", canvas, status.BackButton);
		Press("Inventory", canvas, status.InventoryButton);
		Press("Status", canvas, status.StatusButton);
		Press("Equipment", canvas, status.EquipmentButton);
		Press("Save", canvas, status.SaveButton);
		Press("Load", canvas, status.LoadButton);
		Press("Exit", canvas, status.ExitButton);
		Press("ItemTest", canvas, status.ItemTestButton);
		Press("Unequip", canvas, status.UnequipButton);
		// The status, inventory and equipment windows all start hidden. So do the five slot panels
		// under Scroll, along with everything inside them.
		status.statusWindow = Panel("StatusWindow", canvas, false);
		status.levelUI = Label("Level", status.statusWindow.transform);
		status.expUI = Label("Exp", status.statusWindow.transform);
		status.healthUI = Label("Health", status.statusWindow.transform);
		status.manaUI = Label("Mana", status.statusWindow.transform);
		status.inventoryWindow = Panel("InventoryWindow", canvas, false);
		status.panelToAttachButtonsTo = Panel("InventoryPanel", status.inventoryWindow.transform);
		status.equipmentWindow = Panel("EquipmentWindow", canvas, false);
		status.equipmentPanel = Panel("EquipmentPanel", status.equipmentWindow.transform);
		var slots = status.equipmentPanel.transform;
		status.mainHandSlot = Slot("EquipmentSlotMainHand", "Main Hand", slots, status.EquipmentWeaponSlot1Button);
		status.offHandSlot = Slot("EquipmentSlotOffHand", "Off Hand", slots, status.EquipmentWeaponSlot2Button);
		status.headSlot = Slot("EquipmentSlotHead", "Head", slots, status.EquipmentHeadSlotButton);
		status.bodySlot = Slot("EquipmentSlotBody", "Body", slots, status.EquipmentBodySlotButton);
		status.bootSlot = Slot("EquipmentSlotBoot", "Boot", slots, status.EquipmentBootSlotButton);
		status.scroll = Panel("Scroll", status.equipmentWindow.transform);
		status.scroll.AddComponent<ScrollRect>();
		status.mainHandSlotPanel = Panel("MainHandPanel", status.scroll.transform, false);
		status.offHandSlotPanel = Panel("OffHandPanel", status.scroll.transform, false);
		status.headSlotPanel = Panel("HeadPanel", status.scroll.transform, false);
		status.bodySlotPanel = Panel("BodyPanel", status.scroll.transform, false);
		status.bootSlotPanel = Panel("BootPanel", status.scroll.transform, false);
		status.equipmentPrefab = equipmentPrefab;
		status.itemButtonPrefab = itemButtonPrefab;
	}
}
