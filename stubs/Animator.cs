// Stand-in for Unity's Animator: parameters, the current state (with an optional tag) and its time, and the IK
// values the scripts set. It has no state machine of its own: the runtimeAnimatorController the host hands it
// (the controller asset's part) picks the states each frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

	public class RuntimeAnimatorController : Object
	{
		/// <summary>Called once a frame after Update, when the animator's state time has advanced.</summary>
		public virtual void Evaluate(Animator animator) { }
	}

	public struct AnimatorStateInfo
	{
		readonly string name, tag;
		internal AnimatorStateInfo(string name, string tag) { this.name = name; this.tag = tag; }
		public bool IsName(string name) => name == this.name || name == "Base Layer." + this.name;
		public bool IsTag(string tag) => tag == this.tag;
	}

	public class IKGoal
	{
		public float positionWeight, rotationWeight;
		public Vector3 position;
		public Quaternion rotation;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		public RuntimeAnimatorController runtimeAnimatorController;
		public Dictionary<string, string> stateTags = new Dictionary<string, string>();
		public string state = "";
		public float stateTime;
		public float lookAtWeight;
		public Vector3 lookAtPosition;
		public Dictionary<AvatarIKGoal, IKGoal> ik = new Dictionary<AvatarIKGoal, IKGoal>();

		T Get<T>(string name) => parameters.TryGetValue(name, out object v) ? (T)v : default;
		public int GetInteger(string name) => Get<int>(name);
		public void SetInteger(string name, int value) => parameters[name] = value;
		public bool GetBool(string name) => Get<bool>(name);
		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetFloat(string name, float value) => parameters[name] = value;

		/// <summary>Enters the state; the same state again restarts only when a normalized time is given, as in Unity.</summary>
		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
		{
			if (stateName == state && float.IsNegativeInfinity(normalizedTime)) return;
			state = stateName;
			stateTime = 0;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
			new AnimatorStateInfo(state, stateTags.TryGetValue(state, out string tag) ? tag : "");

		public void SetLookAtWeight(float weight) => lookAtWeight = weight;
		public void SetLookAtPosition(Vector3 position) => lookAtPosition = position;
		public void SetIKPositionWeight(AvatarIKGoal goal, float weight) => Goal(goal).positionWeight = weight;
		public void SetIKRotationWeight(AvatarIKGoal goal, float weight) => Goal(goal).rotationWeight = weight;
		public void SetIKPosition(AvatarIKGoal goal, Vector3 position) => Goal(goal).position = position;
		public void SetIKRotation(AvatarIKGoal goal, Quaternion rotation) => Goal(goal).rotation = rotation;
		IKGoal Goal(AvatarIKGoal goal) => ik.TryGetValue(goal, out IKGoal g) ? g : ik[goal] = new IKGoal();

		internal override Component Copy()
		{
			var copy = (Animator)base.Copy();
			copy.parameters = new Dictionary<string, object>(parameters);
			copy.ik = new Dictionary<AvatarIKGoal, IKGoal>();
			return copy;
		}
	}
}
