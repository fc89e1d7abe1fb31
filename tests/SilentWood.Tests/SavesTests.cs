/*
 * Checks saving, restoring and the notification queues. One test changes state in many managers,
 * saves from the builder view, restarts on the same data folder and compares each value. The rest
 * check that the serializer refuses a file of the wrong type, that only attached views are
 * notified, and that the cart queue hands lines back in order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using UnityEngine;
using Xunit;
using Key = LanguageManager.StringKey;
using DREVENT = EventManager.DREVENT;

[Collection("game")]
public class SavesTests
{
	/// <summary>
	/// This view records the newest notification each time it is notified.
	/// </summary>
	class ListeningView : BaseViewScript
	{
		public List<string> received = new List<string>();

		public override void NewNotificationRecieved()
		{
			received.Add((string)NotificationManager.Instance.notifications[0]["notification"]);
		}
	}

	[Fact]
	public void AGameSavedWithTheBuildersButtonIsTheSameVillageAtTheNextStart()
	{
		Game.StartGame();
		EventManager.Instance.SetEventDone(DREVENT.BUILD_BUTTON_UNLOCKED);
		EventManager.Instance.SetEventDone(DREVENT.HUT_BUILT);
		// Two HUT_BUILT events make the two huts counted after the restart.
		EventManager.Instance.SetEventDone(DREVENT.HUT_BUILT);
		GameManagerScript.Instance.buttonTitleBuilderNew = false;
		SupplyManager.Instance.AddToStock(new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.FUR, 17 } }, false);
		SilentForestManager.Instance.totalWoodCountAccumulated = 250;
		FarmMananger.Instance.mapDictionary[7]["type"] = FarmMananger.FARMPLOT_TYPE.CATTLE_PLOT;
		FarmMananger.Instance.mapDictionary[7]["cowCount"] = 2;
		NotificationManager.Instance.AddSilentForestNotification(Game.S(Key.SWM_FIRE_DEAD), DREVENT.BUILDER_ALREADY_REVEALED);
		MapManager.Instance.RevealMap();
		MapManager.Instance.captured[0] = true;
		StarShipManager.Instance.hullHP = 7;
		// The revealed flags are copied before the save, so the later comparison is against the
		// values at save time.
		bool[] revealed = (bool[])MapManager.Instance.revealed.Clone();
		int[] places = MapManager.Instance.places;
		Game.Wait(2f);
		Game.Tap(Game.S(Key.MP_BUILDER));
		// The newest notification before saving must be on screen after the restart.
		string topLine = (string)NotificationManager.Instance.notifications[0]["notification"];

		Game.Tap(Game.S(Key.BP_SAVE_GAME_BUTTON));
		// The save runs over simulated time, so the test polls in 0.05 s steps until the map
		// manager stops saving.
		while (MapManager.Instance.isSaving)
			Game.Wait(0.05f);
		Assert.True(Game.Shows(Game.S(Key.BP_DONE_BUTTON)), Game.Screen());
		// Restart reloads the program from the same data folder.
		Game.Restart();

		Assert.True(Game.Shows(topLine), Game.Screen());
		Assert.Equal(17, Game.Stock(SupplyManager.SUPPLY.FUR));
		Assert.Equal(2, WorkForceManager.Instance.TotalHutCount());
		Assert.True(EventManager.Instance.IsEventDone(DREVENT.BUILD_BUTTON_UNLOCKED));
		Assert.Equal(0.97f, FireManager.Instance.FlameReadyPercentage());
		Assert.Equal(250, SilentForestManager.Instance.totalWoodCountAccumulated);
		Assert.Equal(FarmMananger.FARMPLOT_TYPE.CATTLE_PLOT, (FarmMananger.FARMPLOT_TYPE)FarmMananger.Instance.mapDictionary[7]["type"]);
		Assert.Equal(2, (int)FarmMananger.Instance.mapDictionary[7]["cowCount"]);
		// The cart queue line survives the restart and is still first out.
		Assert.Equal(Game.S(Key.SWM_FIRE_DEAD), NotificationManager.Instance.UnloadSilentForestNotification()["notification"]);
		Assert.Equal(revealed, MapManager.Instance.revealed);
		Assert.Equal(places, MapManager.Instance.places);
		Assert.True(MapManager.Instance.captured[0]);
		Assert.Equal(7, StarShipManager.Instance.hullHP);
	}

	[Fact]
	public void ASaveFileHoldingAnotherKindOfObjectIsRefused()
	{
		string path = Path.Combine(Path.GetTempPath(), "silentwood-tests", Guid.NewGuid().ToString("N"), "supplies.dat");
		// A list of one number is written where a supplies file would be. Reading it back must
		// throw rather than load.
		EasySerializer.SerializeObjectToFile(new ArrayList { 17 }, path);

		Assert.Throws<SerializationException>(() => EasySerializer.DeserializeObjectFromFile(path));
	}

	[Fact]
	public void ANotificationReachesAttachedViewsOnlyNewestFirst()
	{
		Game.NewGame();
		ListeningView attached = new GameObject("attached").AddComponent<ListeningView>();
		ListeningView detached = new GameObject("detached").AddComponent<ListeningView>();
		NotificationManager.Instance.Attach(attached);
		NotificationManager.Instance.Attach(detached);
		// Only the view still attached should hear the notifications.
		NotificationManager.Instance.Detach(detached);

		NotificationManager.Instance.AddNotification(Game.S(Key.SWM_FIRE_DEAD), true);
		NotificationManager.Instance.AddNotification(Game.S(Key.SWM_ENOUGH_WOOD), false);

		// Each view sees the lines in the order sent, because each call reads index 0, the newest.
		Assert.Equal(new[] { Game.S(Key.SWM_FIRE_DEAD), Game.S(Key.SWM_ENOUGH_WOOD) }, attached.received);
		Assert.Empty(detached.received);
		// After the second add, the first line has moved down to index 1.
		Assert.Equal(Game.S(Key.SWM_FIRE_DEAD), NotificationManager.Instance.notifications[1]["notification"]);
	}

	[Fact]
	public void TheCartQueueGivesLinesBackInOrderThenNull()
	{
		Game.NewGame();
		// The queue is cleared so lines already queued by the new game do not come out first.
		NotificationManager.Instance.silentForestNotifications.Clear();
		NotificationManager.Instance.AddSilentForestNotification(Game.S(Key.SWM_FIRE_DEAD), DREVENT.BUILDER_ALREADY_REVEALED);
		NotificationManager.Instance.AddSilentForestNotification(Game.S(Key.SWM_ENOUGH_WOOD), DREVENT.DUSTY_PATH_ALREADY_REVEALED);

		Assert.Equal(Game.S(Key.SWM_FIRE_DEAD), NotificationManager.Instance.UnloadSilentForestNotification()["notification"]);
		// Taking a line out marks the event given with it as done. The second line's event stays
		// undone until that line is taken.
		Assert.True(EventManager.Instance.IsEventDone(DREVENT.BUILDER_ALREADY_REVEALED));
		Assert.False(EventManager.Instance.IsEventDone(DREVENT.DUSTY_PATH_ALREADY_REVEALED));
		Assert.Equal(Game.S(Key.SWM_ENOUGH_WOOD), NotificationManager.Instance.UnloadSilentForestNotification()["notification"]);
		// An empty queue gives null.
		Assert.Null(NotificationManager.Instance.UnloadSilentForestNotification());
	}
}
