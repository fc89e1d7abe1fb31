using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("game")]
public class SavesTests
{
	class ListeningView : BaseViewScript
	{
		public List<string> received = new List<string>();

		public override void NewNotificationRecieved()
		{
			received.Add((string)NotificationManager.Instance.notifications[0]["notification"]);
		}
	}

	[Fact]
	public void EverySavedShapeComesBackAfterARestart()
	{
		Game.NewGame();
		Game.Wait(6f);
		SupplyManager.Instance.supplies[SupplyManager.SUPPLY.FUR] = 17;
		WorkForceManager.Instance.workforce[WorkForceManager.WORKER.TRAP] = 3;
		FarmMananger.Instance.mapDictionary[7]["type"] = FarmMananger.FARMPLOT_TYPE.CATTLE_PLOT;
		FarmMananger.Instance.mapDictionary[7]["cowCount"] = 2;
		NotificationManager.Instance.AddNotification(Game.S(LanguageManager.StringKey.SWM_ENOUGH_WOOD), false);
		NotificationManager.Instance.AddSilentForestNotification(Game.S(LanguageManager.StringKey.SWM_FIRE_DEAD), EventManager.DREVENT.BUILDER_ALREADY_REVEALED);
		SupplyManager.Instance.SaveData();
		WorkForceManager.Instance.SaveData();
		FarmMananger.Instance.SaveData();
		FireManager.Instance.SaveData();
		NotificationManager.Instance.SaveData();

		Game.Restart();

		Assert.Equal(17, SupplyManager.Instance.supplies[SupplyManager.SUPPLY.FUR]);
		Assert.Equal(3, WorkForceManager.Instance.workforce[WorkForceManager.WORKER.TRAP]);
		Assert.Equal(FarmMananger.FARMPLOT_TYPE.CATTLE_PLOT, (FarmMananger.FARMPLOT_TYPE)FarmMananger.Instance.mapDictionary[7]["type"]);
		Assert.Equal(2, (int)FarmMananger.Instance.mapDictionary[7]["cowCount"]);
		Assert.Equal(0.97f, FireManager.Instance.FlameReadyPercentage());
		// The fire's state came back too, or the fire would have posted it again on top of the board
		Assert.Equal(Game.S(LanguageManager.StringKey.SWM_ENOUGH_WOOD), NotificationManager.Instance.notifications[0]["notification"]);
		Assert.Equal(Game.S(LanguageManager.StringKey.SWM_FIRE_DEAD), NotificationManager.Instance.UnloadSilentForestNotification()["notification"]);
	}

	[Fact]
	public void ANotificationReachesAttachedViewsOnlyNewestFirst()
	{
		Game.NewGame();
		ListeningView attached = new GameObject("attached").AddComponent<ListeningView>();
		ListeningView detached = new GameObject("detached").AddComponent<ListeningView>();
		NotificationManager.Instance.Attach(attached);
		NotificationManager.Instance.Attach(detached);
		NotificationManager.Instance.Detach(detached);

		NotificationManager.Instance.AddNotification(Game.S(LanguageManager.StringKey.SWM_FIRE_DEAD), true);
		NotificationManager.Instance.AddNotification(Game.S(LanguageManager.StringKey.SWM_ENOUGH_WOOD), false);

		Assert.Equal(new[] { Game.S(LanguageManager.StringKey.SWM_FIRE_DEAD), Game.S(LanguageManager.StringKey.SWM_ENOUGH_WOOD) }, attached.received);
		Assert.Empty(detached.received);
		Assert.Equal(Game.S(LanguageManager.StringKey.SWM_FIRE_DEAD), NotificationManager.Instance.notifications[1]["notification"]);
	}

	[Fact]
	public void TheCartQueueGivesLinesBackInOrderThenNull()
	{
		Game.NewGame();
		NotificationManager.Instance.silentForestNotifications.Clear();
		NotificationManager.Instance.AddSilentForestNotification(Game.S(LanguageManager.StringKey.SWM_FIRE_DEAD), EventManager.DREVENT.BUILDER_ALREADY_REVEALED);
		NotificationManager.Instance.AddSilentForestNotification(Game.S(LanguageManager.StringKey.SWM_ENOUGH_WOOD), EventManager.DREVENT.DUSTY_PATH_ALREADY_REVEALED);

		Assert.Equal(Game.S(LanguageManager.StringKey.SWM_FIRE_DEAD), NotificationManager.Instance.UnloadSilentForestNotification()["notification"]);
		Assert.True(EventManager.Instance.IsEventDone(EventManager.DREVENT.BUILDER_ALREADY_REVEALED));
		Assert.False(EventManager.Instance.IsEventDone(EventManager.DREVENT.DUSTY_PATH_ALREADY_REVEALED));
		Assert.Equal(Game.S(LanguageManager.StringKey.SWM_ENOUGH_WOOD), NotificationManager.Instance.UnloadSilentForestNotification()["notification"]);
		Assert.Null(NotificationManager.Instance.UnloadSilentForestNotification());
	}
}
