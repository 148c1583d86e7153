/*
 * Calls each delegate added for a notification's type, in the order they were added; adding the
 * same delegate twice gets it called twice per post.
 */
using System.Collections.Generic;

// Avisos por tipo (NotificationType): addListener registra, postNotification chama os registrados
public class NotificationCenter
{
	private static NotificationCenter instance;
	/// <summary>
	/// Indexed by the enum value and sized by TotalNotifications, so a type at or past that value
	/// throws IndexOutOfRangeException.
	/// </summary>
	private List<OnNotificationDelegate>[] listeners = new List<OnNotificationDelegate>[(int)NotificationType.TotalNotifications];

	public static NotificationCenter defaultCenter
	{
		get
		{
			if (instance == null)
			{
				instance = new NotificationCenter();
			}
			return instance;
		}
	}

	public void addListener(OnNotificationDelegate newListenerDelegate, NotificationType type)
	{
		if (listeners[(int)type] == null)
		{
			listeners[(int)type] = new List<OnNotificationDelegate>();
		}
		listeners[(int)type].Add(newListenerDelegate);
	}

	public void postNotification(Notification note)
	{
		if (listeners[(int)note.type] == null)
		{
			return;
		}
		// Loops over a copy, so a listener that adds listeners during the call doesn't break the
		// loop; the new ones first hear the next post.
		foreach (OnNotificationDelegate listener in listeners[(int)note.type].ToArray())
		{
			listener(note);
		}
	}
}

// O parametro de OnNotificationDelegate
public class Notification
{
	public NotificationType type;

	public Notification(NotificationType type)
	{
		this.type = type;
	}
}
