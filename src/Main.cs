// The start: builds the scene Unity would have loaded (the camera, the managers, GameManagerScript with its
// prefabs and the first view) and runs it in the stand-in's console player. Placeholder art is blank.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityStandIn;

public static class Main
{
	/// <summary>
	/// Builds things in this order: the camera with FireManager, GameManagerScript with every
	/// prefab it needs, the language and sound managers with blank assets, the remaining managers,
	/// and last StartGameViewScript.
	/// </summary>
	public static void BuildScene()
	{
		GameObject cameraObject = new GameObject("Main Camera");
		cameraObject.transform.position = new Vector3(0, 0, -10);
		cameraObject.AddComponent<Camera>();
		cameraObject.AddComponent<FireManager>();

		GameManagerScript gameManager = Add<GameManagerScript>();
		// buttonBG and transparent get a sprite and a 2D box collider; the screen prefabs get only
		// their view script.
		gameManager.buttonBGPrefab = Prefab("buttonBG", true, typeof(BoxCollider2D));
		gameManager.transparentPrefab = Prefab("transparent", true, typeof(BoxCollider2D));
		gameManager.MainPrefab = Prefab("Main", false, typeof(MainViewScript));
		gameManager.SilentForestPrefab = Prefab("SilentForest", false, typeof(SilentForestViewScript));
		gameManager.BuilderPrefab = Prefab("Builder", false, typeof(BuilderViewScript));
		gameManager.WorkShopPrefab = Prefab("WorkShop", false, typeof(WorkshopViewScript));
		gameManager.MerchantPrefab = Prefab("Merchant", false, typeof(MerchantViewScript));
		gameManager.SupplyPrefab = Prefab("Supply", false, typeof(SuppliesViewScript));
		gameManager.DustyPathPrefab = Prefab("DustyPath", false, typeof(DustyPathViewScript));
		gameManager.PerksListPrefab = Prefab("PerksList", false, typeof(PerksViewScript));
		gameManager.StarShipPrefab = Prefab("StarShip", false, typeof(StarShipViewScript));
		gameManager.GameOverPrefab = Prefab("GameOver", false, typeof(GameOverScript));
		gameManager.SettingsPrefab = Prefab("Settings", false, typeof(SettingsViewScript));
		gameManager.FarmPrefab = Prefab("Farm", false, typeof(FarmViewScript));
		gameManager.AttackVenueInfoPrefab = Prefab("AttackVenueInfo", false, typeof(AttackVenueInfoScript));
		gameManager.AttackPrefab = Prefab("Attack", false, typeof(AttackViewScript));
		gameManager.AttackLootPrefab = Prefab("AttackLoot", false, typeof(AttackLootViewScript));
		gameManager.cartNotificationPrefab = Prefab("cartNotification", true, typeof(CartNotifictionScript));

		gameManager.mapPrefab = Prefab("Map", false, typeof(MapViewScript));
		MapViewScript mapView = gameManager.mapPrefab.GetComponent<MapViewScript>();
		// Child positions are local to the map prefab. The four buttons form a cross, each 0.8
		// square: north at y −2.2, west and east at x ±1.2 on y −3.2, south at y −4.2. A 5.6
		// square map sits above at y 1.2.
		mapView.nButton = Child(gameManager.mapPrefab, "nButton", 0f, -2.2f, 0.8f, 0.8f);
		mapView.wButton = Child(gameManager.mapPrefab, "wButton", -1.2f, -3.2f, 0.8f, 0.8f);
		mapView.eButton = Child(gameManager.mapPrefab, "eButton", 1.2f, -3.2f, 0.8f, 0.8f);
		mapView.sButton = Child(gameManager.mapPrefab, "sButton", 0f, -4.2f, 0.8f, 0.8f);
		mapView.Map = Child(gameManager.mapPrefab, "Map", 0f, 1.2f, 5.6f, 5.6f, typeof(MapScript));

		gameManager.SpacePrefab = Prefab("Space", false, typeof(SpaceViewScript));
		SpaceViewScript spaceView = gameManager.SpacePrefab.GetComponent<SpaceViewScript>();
		spaceView.spaceShip = Child(gameManager.SpacePrefab, "spaceShip", 0f, -2.5f, 0.6f, 0.6f, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(SpaceShipScript));
		// Kinematic, so physics forces and gravity do not move the ship.
		spaceView.spaceShip.rigidbody2D.isKinematic = true;
		spaceView.wButton = Child(gameManager.SpacePrefab, "wButton", -2f, -4.3f, 1.2f, 0.8f);
		spaceView.eButton = Child(gameManager.SpacePrefab, "eButton", 2f, -4.3f, 1.2f, 0.8f);
		spaceView.notificationPlaceHolder = Child(gameManager.SpacePrefab, "notificationPlaceHolder", 0f, 3.5f, 5.6f, 1.5f);
		gameManager.meterorPrefab = Prefab("meteror", true, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(MeterorScript));
		// A trigger collider reports overlaps without pushing bodies apart.
		gameManager.meterorPrefab.GetComponent<BoxCollider2D>().isTrigger = true;
		gameManager.meterorPrefab.localScale = new Vector3(0.4f, 0.4f, 1f);

		// The stepper ends and the 32 map tiles and places: plain blank sprites named after their fields.
		FillFields<Transform>(gameManager, name => Prefab(name, true));
		FillFields<Texture2D>(gameManager, name => new Texture2D(name));
		gameManager.font = new Font("englishFont");

		FillFields<Font>(Add<LanguageManager>(), name => new Font(name));
		SoundManagerScript soundManager = Add<SoundManagerScript>();
		FillFields<AudioClip>(soundManager, name => new AudioClip(name));
		// Each List<AudioClip> field gets a one-clip list named after the field.
		FillFields<List<AudioClip>>(soundManager, name => new List<AudioClip>() { new AudioClip(name) });
		Add<EventManager>();
		Add<NotificationManager>();
		Add<SupplyManager>();
		Add<WorkForceManager>();
		Add<SilentForestManager>();
		Add<DustyPathManager>();
		FarmMananger farmManager = Add<FarmMananger>();
		farmManager.cowPrefab = Prefab("cow", true, typeof(Animator), typeof(AnimalScript));
		farmManager.chickenPrefab = Prefab("chicken", true, typeof(Animator), typeof(AnimalScript));
		farmManager.roosterPrefab = Prefab("rooster", true, typeof(Animator), typeof(AnimalScript));
		farmManager.cornPrefab = Prefab("corn", true, typeof(CornScript));
		// Runs after the animal and corn prefabs are set, so only the farm's other Transform
		// fields get blank sprites.
		FillFields<Transform>(farmManager, name => Prefab(name, true));
		Add<FightManager>();
		Add<AlertManager>();
		Add<MapManager>();
		Add<StarShipManager>();

		Add<StartGameViewScript>();
	}

	static T Add<T>() where T : Component
	{
		// Each manager gets its own GameObject named after its type.
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}

	static Transform Prefab(string name, bool hasSprite, params Type[] scripts)
	{
		GameObject prefab = Assets.Prefab(name);
		if (hasSprite)
			prefab.AddComponent<SpriteRenderer>();
		foreach (Type script in scripts)
			prefab.AddComponent(script.Name);
		return prefab.transform;
	}

	static GameObject Child(Transform parent, string name, float x, float y, float width, float height, params Type[] scripts)
	{
		Transform child = Prefab(name, true, scripts);
		child.parent = parent;
		child.localPosition = new Vector3(x, y, 0);
		// width and height become the local scale, so a child's size is relative to its parent.
		child.localScale = new Vector3(width, height, 1);
		return child.gameObject;
	}

	// Sets every public field of type T that the inspector would have filled and is still empty.
	static void FillFields<T>(object target, Func<string, T> make) where T : class
	{
		foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// Matches the field's declared type exactly, so fields of a subclass or interface type
			// are left alone; make receives the field's name.
			if (field.FieldType == typeof(T) && field.GetValue(target) == null)
				field.SetValue(target, make(field.Name));
		}
	}
}

static class Program
{
	static void Main()
	{
		// global:: is needed because, inside Program, the name Main first finds the method
		// Program.Main rather than the static class Main.
		Player.Register(global::Main.BuildScene);
		// Hands the standard input and output streams to the player.
		Player.RunConsole(Console.In, Console.Out);
	}
}
