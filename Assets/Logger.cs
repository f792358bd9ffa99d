/*
 * Logging facade that tags each message with a flag component; overloads without a component fall
 * back to Messages, Warnings, Errors or Exceptions, while LogForcibly skips the tags and writes
 * straight to Unity's console.
 */
using System;
using System.Text;
using UnityEngine;

public class Logger
{
	[Flags]
	public enum LogComponents: ushort
	{
		None = 0,
		Map = 1 << 0,
		Mobs = 1 << 1,
		Network = 1 << 2,
		Blocks = 1 << 3,
		GUI = 1 << 4,
		Light = 1 << 5,
		Player = 1 << 6,
		Environment = 1 << 7,
		IO = 1 << 8,
		Game = 1 << 9,
		Gameplay = 1 << 10,
		Libraries = 1 << 11,

		Messages = 1 << 12,
		Warnings = 1 << 13,
		Errors = 1 << 14,
		Exceptions = 1 << 15,

		All = 0xFFFF,

		// The names that callers use for the areas above.
		AI = Mobs,
		Entity = Mobs,
		World = Map,
		PlayerInput = Player,
		Multiplayer = Network,
		ClientServer = Network,
		ProtoClient = Network
	}
	

	private const LogComponents ImportantComponents = LogComponents.Warnings | LogComponents.Errors | LogComponents.Exceptions;

	//ADDED COMPONENTS WHICH YOU WANT TO SEE
	public const LogComponents EnabledComponents = LogComponents.Warnings | LogComponents.Errors | LogComponents.Exceptions | LogComponents.Network | LogComponents.IO | LogComponents.Game | LogComponents.Gameplay | LogComponents.Messages;

	//for beta tag
	private const bool IsDebugMode = false;

	private const bool Enabled = true;

	// A message is written when its component is one of the enabled ones, or always in debug mode.
	private static bool IsEnabled(LogComponents component)
	{
		return Enabled && (IsDebugMode || (component & EnabledComponents) != LogComponents.None);
	}

	/// <summary>
	/// Joins the parts with no separator; a single part is returned as is, and an empty array
	/// yields an empty string.
	/// </summary>
	private static string FormatString(params string[] text)
	{
		if(text.Length == 1)
			return text[0];

		var sb = new StringBuilder();

		for (int i = 0; i < text.Length; i++)
		{
			sb.Append(text[i]);
		}

		return sb.ToString();
	}

	public static void Log(LogComponents component, params string[] text)
	{
		if (IsEnabled(component))
			Debug.Log("[" + component + "] " + FormatString(text));
	}
    
	public static void Log(params string[] text)
	{
		Log (LogComponents.Messages, text);
	}

	public static void Log(object obj)
	{
		// obj.ToString() runs first, so a null obj throws NullReferenceException.
		Log (LogComponents.Messages, obj.ToString());
	}

    public static void LogForcibly(params string[] text)
    {
        Debug.Log(FormatString(text));
    }

	public static void LogWarning(LogComponents component, params string[] text)
	{
		if (IsEnabled(component | LogComponents.Warnings))
			Debug.LogWarning("[" + component + "] " + FormatString(text));
	}

	public static void LogWarning(params string[] text)
	{
		LogWarning (LogComponents.Warnings, text);
	}

	public static void LogError(LogComponents component, params string[] text)
	{
		if (IsEnabled(component | LogComponents.Errors))
			Debug.LogError("[" + component + "] " + FormatString(text));
	}

	public static void LogError(params string[] text)
	{
		LogError (LogComponents.Errors, text);
	}

	public static void LogException(LogComponents component, System.Exception exception)
	{
		if (IsEnabled(component | LogComponents.Exceptions))
			Debug.LogException(exception);
	}

	public static void LogException(System.Exception exception)
	{
		LogException (LogComponents.Exceptions, exception);
	}

}
