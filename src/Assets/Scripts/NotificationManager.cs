/*
 * Keeps two lists of text: the board shown by the attached views, and a queue of cart pieces, each
 * tied to an event. AddNotification puts a line on top of the board, trims the board and calls
 * every attached view. AddSilentForestNotification appends to the queue, and
 * UnloadSilentForestNotification takes the oldest piece off and marks its event done through
 * EventManager. Both lists are saved together and reloaded in Start.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class NotificationManager : BaseManager
{
	public static NotificationManager Instance;

	// The board, newest first, and the lines the cart brings back, oldest first
	public List<SerializableDictionary<string, object>> notifications = new List<SerializableDictionary<string, object>>();
	public List<SerializableDictionary<string, object>> silentForestNotifications = new List<SerializableDictionary<string, object>>();

	/// <summary>
	/// Views stay in this list from Attach until Detach, and each one is called on every new board
	/// line.
	/// </summary>
	private List<BaseViewScript> views = new List<BaseViewScript>();

	// Data saved
	private string filePath = "notifications.dat";

	private void Awake ()
	{
		if (Instance != null)
		{
			Debug.LogError("Multiple instances of NotificationManager!");
		}
		Instance = this;
	}

	void Start ()
	{
		LoadData();
	}

	public void Attach(BaseViewScript view)
	{
		views.Add(view);
	}

	public void Detach(BaseViewScript view)
	{
		views.Remove(view);
	}

	public void AddNotification(string notification, bool isAnimated)
	{
		SerializableDictionary<string, object> data = new SerializableDictionary<string, object>();
		data["notification"] = notification;
		data["isAnimated"] = isAnimated;
		// Every entry carries these three keys; isUsed always starts false.
		data["isUsed"] = false;
		notifications.Insert(0, data);
		// Trims at most one entry, the oldest at the end. With a cap of 10, the eleventh line
		// pushes out the first.
		if (notifications.Count > BaseViewScript.maxNumOfNotifications)
		{
			notifications.RemoveAt(notifications.Count - 1);
		}
		ResetBoardNotifications();
	}

	public void AddSilentForestNotification(string notification, EventManager.DREVENT e)
	{
		SerializableDictionary<string, object> data = new SerializableDictionary<string, object>();
		data["notification"] = notification;
		data["event"] = e;
		silentForestNotifications.Add(data);
	}

	public SerializableDictionary<string, object> UnloadSilentForestNotification()
	{
		if (silentForestNotifications.Count == 0)
		{
			return null;
		}
		SerializableDictionary<string, object> data = silentForestNotifications[0];
		silentForestNotifications.RemoveAt(0);
		// Marking the event can run EventManager.Follow, which may queue further pieces here
		// before this returns. An empty queue returns null and marks nothing.
		EventManager.Instance.SetEventDone((EventManager.DREVENT)data["event"]);
		return data;
	}

	// Language change: the board holds finished lines of the old language, so there is nothing to keep
	public void PrepareResetBoardNotifications()
	{
	}

	public void ClearNotifications()
	{
		// Empties the board alone: the views are not called and the cart queue stays.
		notifications.Clear();
	}

	public void ResetBoardNotifications()
	{
		foreach (BaseViewScript view in views)
		{
			view.NewNotificationRecieved();
		}
	}

	// Save and Load methods
	private void LoadData ()
	{
		string dataPath = Application.persistentDataPath + "/" + this.filePath;
		FileInfo fileInfo = new FileInfo(dataPath);
		// With no file, the empty lists from the field initialisers are kept.
		if (fileInfo.Exists)
		{
			SerializableDictionary<string, object> data = (SerializableDictionary<string, object>)EasySerializer.DeserializeObjectFromFile(dataPath);
			this.notifications = (List<SerializableDictionary<string, object>>)data["notifications"];
			this.silentForestNotifications = (List<SerializableDictionary<string, object>>)data["silentForestNotifications"];
		}
	}

	public void SaveData ()
	{
		string dataPath = Application.persistentDataPath + "/" + this.filePath;
		SerializableDictionary<string, object> data = new SerializableDictionary<string, object>();
		data["notifications"] = this.notifications;
		data["silentForestNotifications"] = this.silentForestNotifications;
		EasySerializer.SerializeObjectToFile(data, dataPath);
	}

	public void DeleteData ()
	{
		string dataPath = Application.persistentDataPath + "/" + this.filePath;
		File.Delete(dataPath);
	}
}
