// Plays the part of the bike's and the rider's animator controllers, which are assets that can't be had here:
// picks each state from the parameters the scripts set, ends each clip after its length and fires its
// animation events, as SendMessage to the animator's object.
using UnityEngine;

public class PlayedController : RuntimeAnimatorController
{
	readonly bool rider;
	float toAction = -1;
	public PlayedController(bool rider) { this.rider = rider; }

	public override void Evaluate(Animator a)
	{
		int special = a.GetInteger("special"), hit = a.GetInteger("Hit");
		if (!rider && a.GetBool("crash"))
		{
			a.Play("crash");
			return;
		}
		switch (a.state)
		{
			case "": a.Play(rider ? "Blend Tree" : "drivestart"); break;
			case "drivestart": Clip(a, 1); break;
			case "Blend Tree":
				bool fight = !rider || special == 5;
				if (special == 25) a.Play("Nitro");
				else if (toAction >= 0 || special >= 1 && special <= 4) ToAction(a);
				else if (rider && special == 5 && hit == 3) a.Play("MotorbikeShoot");
				else if (fight && hit == 1) a.Play("punch");
				else if (fight && hit == 2) a.Play("kick");
				break;
			case "Nitro": if (special != 25) a.Play("Blend Tree"); break;
			case "Action": Clip(a, 3); break;
			case "punch":
				if (rider) Clip(a, 0.5f);
				else Clip(a, 0.5f, "Blend Tree", (0f, "HitEnemyLeft"), (0.45f, "HitEnemyLeftFalse"));
				break;
			case "kick":
				if (rider) Clip(a, 0.5f);
				else Clip(a, 0.5f, "Blend Tree", (0f, "HitEnemyRight"), (0.45f, "HitEnemyRightFalse"));
				break;
			case "MotorbikeShoot":
				Clip(a, 1, "holster", (0.1f, "IKEnable"), (0.2f, "GunEnable"), (0.5f, "FireGun"), (0.8f, "GunDisable"), (0.9f, "IKEnable"));
				break;
			case "holster": Clip(a, 0.1f); break;
		}
	}

	/// <summary>The rider goes on to the stunt at once; the bike after a short transition, begun once and ended even
	/// if the stunt's parameter is let go. As in Unity, the animator reports the old state until the transition ends.</summary>
	void ToAction(Animator a)
	{
		toAction = toAction < 0 ? 0 : toAction + Time.deltaTime;
		if (!rider && toAction < 0.1f) return;
		toAction = -1;
		a.Play("Action");
	}

	/// <summary>Fires the events the last frame passed over, and goes on to the next state at the clip's end.</summary>
	static void Clip(Animator a, float length, string next = "Blend Tree", params (float at, string name)[] events)
	{
		foreach (var (at, name) in events)
			if (at >= a.stateTime - Time.deltaTime && at < a.stateTime) a.gameObject.SendMessage(name);
		if (a.stateTime >= length) a.Play(next);
	}
}
