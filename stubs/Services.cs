// Stand-ins for the outside code the scripts call: uGUI's Slider and Text (UnityEngine.UI), the sign-in
// leaderboard (Social: no player is signed in), UnityScript's parseFloat, an empty Boo.Lang.Runtime, the iTween
// tweening library (MoveTo, linear), and the ad service AdsManager (prints which ad it would show).
using System;
using StandIn;
using UnityEngine;

namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour
	{
		public float value;
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.SocialPlatforms
{
	public static class Social
	{
		/// <summary>A sign-in service: no player is signed in here, so every report fails.</summary>
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Engine.Log($"Social.ReportScore {score} to {board}: no player signed in");
			callback(false);
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static float parseFloat(int value) => value;
	}
}

namespace Boo.Lang.Runtime
{
	/// <summary>Placeholder: the scripts import this namespace and use nothing from it.</summary>
	public static class RuntimeServices { }
}

/// <summary>Moves an object to a point over a time (scaled), in a straight line; a new MoveTo replaces the old.</summary>
public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float time, elapsed;

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = position;
		tween.time = time;
		tween.elapsed = 0;
		tween.enabled = true;
	}

	void Update()
	{
		elapsed = Math.Min(elapsed + Time.deltaTime, time);
		transform.position = from + (to - from) * (time > 0 ? elapsed / time : 1);
		enabled = elapsed < time;
	}
}

/// <summary>The ad service: shows nothing, prints which ad it would show.</summary>
public class AdsManager : MonoBehaviour
{
	public static AdsManager Instance { get; private set; }

	void Awake() { Instance = this; }
	public void showBanner() => Engine.Log("AdsManager: banner ad");
	public void showUnityHeyzap() => Engine.Log("AdsManager: video ad");
	public void ShowInterstitail() => Engine.Log("AdsManager: interstitial ad");
	public void showUnityAdmob() => Engine.Log("AdsManager: Unity or AdMob ad");
}
