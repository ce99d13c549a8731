// The scenes Unity would load from its scene files, built from the game's own components with the
// values an inspector would hold. Sprites are blank placeholders named after the fields they fill.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Spine.Unity;

/// <summary>
/// Builds each scene's objects in code when SceneManager loads that scene by name. Register has to
/// run before the first LoadScene so that the scene names and the layer table exist.
/// </summary>
public static class Scenes
{
	//---Register---
	//---Fills the layer table and registers the scenes by name---
	public static void Register()
	{
		// The layers used below are 5 for UI objects, 8 for the player's collider groups and 9 for
		// the ground and the platform. Arena's GetMask("Ground") looks names up in this table, so
		// it must be filled first.
		LayerMask.names[0] = "Default";
		LayerMask.names[5] = "UI";
		LayerMask.names[8] = "Player";
		LayerMask.names[9] = "Ground";
		SceneManager.Register("Menu", Menu);
		// Both arena names build the same scene, so day and night differ here only in the scene
		// name.
		SceneManager.Register("DayArena", Arena);
		SceneManager.Register("NightArena", Arena);
	}

	/// <summary>
	/// A null parent leaves the object at the root. Otherwise x and y are relative to the parent's
	/// position.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0f, float y = 0f, int layer = 0)
	{
		GameObject made = new GameObject(name);
		made.transform.SetParent(parent == null ? null : parent.transform);
		made.transform.localPosition = new Vector3(x, y, 0f);
		made.layer = layer;
		return made;
	}

	/// <summary>
	/// The offset only moves the box vertically. With offsetY set to half the height, the box's
	/// bottom sits at the owner's origin: a 2-high box with offset 1 spans y 0 to 2.
	/// </summary>
	static BoxCollider2D Box(GameObject owner, float width, float height, float offsetY, bool isTrigger = false)
	{
		BoxCollider2D box = owner.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.offset = new Vector2(0f, offsetY);
		box.isTrigger = isTrigger;
		return box;
	}

	static Text Label(string name, GameObject parent, string text)
	{
		Text label = Make(name, parent, layer: 5).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// Creates one object per name, in the given order, each with an Image and no sprite. Callers
	/// index the result by that order.
	/// </summary>
	static Image[] Images(GameObject parent, params string[] names)
	{
		return names.Select(n => Make(n, parent, layer: 5).AddComponent<Image>()).ToArray();
	}

	//---Menu---
	//---The GameMaster, three canvas levels (main, weapon select, set time), the time and money texts
	static void Menu()
	{
		Make("GameMaster").AddComponent<GameMaster>();
		GameObject ui = Make("MenuUI", layer: 5);
		MenuManager menu = Make("MenuManager").AddComponent<MenuManager>();
		// Every public Sprite field of MenuManager gets a blank sprite named after that field, so
		// the printed screen shows which field an image is showing.
		foreach (FieldInfo field in typeof(MenuManager).GetFields().Where(f => f.FieldType == typeof(Sprite)))
		{
			field.SetValue(menu, new Sprite { name = field.Name });
		}
		// The canvases are made in this order, so menuLevels[0] is the main level, [1] is weapon
		// select and [2] is set time. The option images below become children of those canvases.
		menu.menuLevels = new[] { "MainLevel", "WeaponSelect", "SetTime" }.Select(n => Make(n, ui, layer: 5).AddComponent<Canvas>()).ToArray();
		menu.mainLevelOptions = Images(menu.menuLevels[0].gameObject, "Start", "SetTime", "Exit");
		// Enum.GetNames orders the weapons by value, and GameMaster.SetWeapon casts an index
		// straight to Weapons. Image i therefore matches weapon value i when the values run 0, 1,
		// 2 and so on.
		menu.weaponSelectOptions = Images(menu.menuLevels[1].gameObject, Enum.GetNames(typeof(Weapons)).Concat(new[] { "Back", "StartMatch" }).ToArray());
		menu.setTimeOptions = Images(menu.menuLevels[2].gameObject, "HoursUp", "MinutesUp", "HoursDown", "MinutesDown", "Back");
		menu.hoursDisplay = Label("Hours", ui, "");
		menu.minutesDisplay = Label("Minutes", ui, "");
		menu.money = Label("Money", ui, "");
	}

	//---Arena---
	//---Ground, a fall-through platform, the player, an enemy, the HUD and the high score saver
	static void Arena()
	{
		GameMaster master = Make("GameMaster").AddComponent<GameMaster>();
		master.playerSpawnPoint = Make("SpawnPoint");

		// The box is 1 high with offset -0.5, so the ground's top is at y 0 and it spans x -20 to
		// 20. It is on layer 9 so the player's ground mask matches it.
		Box(Make("Ground", layer: 9), 40f, 1f, -0.5f);
		GameObject platform = Make("Platform", null, 6f, 3f, 9);
		// The platform is solid from y 2.8 to 3.0 and from x 4 to 8.
		Box(platform, 4f, 0.2f, -0.1f);
		GameObject zone = Make("PlatformZone", platform);
		zone.AddComponent<PlatformFallthrough>();
		// This trigger spans y 2.2 to 5.0 over the same x range as the platform, so it covers the
		// space just below and above the platform's top.
		Box(zone, 4f, 2.8f, 0.6f, true);

		GameObject player = Make("Player");
		Rigidbody2D rb = player.AddComponent<Rigidbody2D>();
		// With the stub gravity of -9.81, this pulls at about -78.5 units per second squared.
		rb.gravityScale = 8f;
		rb.constraints = RigidbodyConstraints2D.FreezeRotation;
		player.AddComponent<SkeletonAnimation>();
		player.AddComponent<MeshRenderer>();
		// GetMask("Ground") gives 1 << 9, which is 512.
		player.AddComponent<PlayerState>().whatIsGround = LayerMask.GetMask("Ground");
		player.AddComponent<PlayerMovement>();
		player.AddComponent<PlayerAttack>();
		player.AddComponent<PlayerProperties>();
		player.AddComponent<PlayerInput>();
		// GroundCheck sits at the player's origin, which is the bottom of every collider group's
		// box.
		Make("GroundCheck", player);
		GameObject groups = Make("ColliderGroups", player);
		foreach (string state in new[] { "Idle", "Running", "Jumping", "Crouching" })
		{
			GameObject group = Make("ColliderGroup_" + state, groups, layer: 8);
			group.tag = "Player_ColliderGroup";
			// Crouching gets a 1-high box and the other states a 2-high box, each with its bottom
			// at the player's feet. All four start active.
			float height = state == "Crouching" ? 1f : 2f;
			Box(group, 1f, height, height / 2);
		}
		GameObject weapon = Make("Weapon", player, 1f, 1f);
		weapon.AddComponent<ActiveWeapon>();
		weapon.AddComponent<PlayerAttack1>().weaponDamage = 1;
		// The trigger's center is 1 right of and 1 above the player, so it spans x +0.5 to +1.5
		// and y +0.75 to +1.25 relative to the player.
		Box(weapon, 1f, 0.5f, 0f, true);

		GameObject enemy = Make("Enemy", null, -6f);
		enemy.tag = "Enemy";
		// With zero gravity and no starting velocity, the enemy stays at x -6.
		enemy.AddComponent<Rigidbody2D>().gravityScale = 0f;
		enemy.AddComponent<BombarderEnemy>();
		// The enemy's trigger spans y 0 to 2, so it stands on the ground's level.
		Box(enemy, 1f, 2f, 1f, true);

		GameObject hud = Make("HUD", layer: 5);
		UIManager ui = hud.AddComponent<UIManager>();
		ui.highHealth = new Color(0f, 1f, 0f);
		ui.medHighHealth = new Color(0.5f, 1f, 0f);
		ui.medLowHealth = new Color(1f, 1f, 0f);
		ui.lowhealth = new Color(1f, 0.5f, 0f);
		ui.dangerHealth = new Color(1f, 0f, 0f);
		ui.healthText = Label("Health", hud, "100");
		ui.healthText.color = ui.highHealth;
		ui.scoreText = Label("Score", hud, "0");
		ui.roundText = Label("Round", hud, "");
		ui.openingText = Label("Opening", hud, "");
		// The opening text starts hidden.
		ui.openingText.enabled = false;
		Image[] hearts = Images(hud, "Heart1", "Heart2", "Heart3");
		foreach (Image heart in hearts) heart.sprite = new Sprite { name = "heart" };
		ui.heart1 = hearts[0];
		ui.heart2 = hearts[1];
		ui.heart3 = hearts[2];

		Make("Save").AddComponent<Save>();
	}
}
