// Stand-in for the Flurry analytics service (Analytics): each call is written as one log line instead of being sent.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Analytics
{
	public interface IAnalytics
	{
		void SetLogLevel(LogLevel logLevel);
		void StartSession(string iOSApiKey, string androidApiKey);
		EventRecordStatus LogEvent(string eventName, Dictionary<string, string> parameters);
	}

	// Found or created on first use, on its own GameObject that survives scene loads.
	public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
	{
		private static T _instance;

		public static T Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new GameObject(typeof(T).Name).AddComponent<T>();
					DontDestroyOnLoad(_instance.gameObject);
				}
				return _instance;
			}
		}
	}

	public sealed class Flurry : MonoSingleton<Flurry>, IAnalytics
	{
		public void SetLogLevel(LogLevel logLevel)
		{
			Debug.Log("[Flurry] SetLogLevel " + logLevel);
		}

		public void StartSession(string iOSApiKey, string androidApiKey)
		{
			Debug.Log("[Flurry] StartSession " + (Application.platform == RuntimePlatform.IPhonePlayer ? iOSApiKey : androidApiKey));
		}

		public EventRecordStatus LogEvent(string eventName, Dictionary<string, string> parameters)
		{
			string vParams = parameters == null ? string.Empty : string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value));
			Debug.Log("[Flurry] LogEvent " + eventName + " {" + vParams + "}");
			return EventRecordStatus.Recorded;
		}
	}
}
