// Stand-in for the device's native dialog: logs the question and stays open until the player answers it.
using System;
using UnityEngine;

public enum MNDialogResult { YES, NO }

public class MobileNativeDialog
{
	public static MobileNativeDialog open { get; internal set; }
	public event Action<MNDialogResult> OnComplete;

	public MobileNativeDialog(string title, string message)
	{
		Debug.Log("dialog: " + title + ": " + message);
		open = this;
	}

	public static void Answer(MNDialogResult result)
	{
		MobileNativeDialog dialog = open;
		open = null;
		dialog?.OnComplete?.Invoke(result);
	}
}
