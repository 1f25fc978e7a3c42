// Stand-in for Unity's engine: Animator as a value holder (bool parameters and the state last played).
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal int hash;

		public int nameHash { get { return hash; } }

	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		int stateHash;

		// FNV-1a: any stable string hash.
		public static int StringToHash(string name)
		{
			unchecked
			{
				uint h = 2166136261;
				foreach (char c in name)
				{
					h ^= c;
					h *= 16777619;
				}
				return (int)h;
			}
		}

		public void Play(string stateName)
		{
			stateHash = StringToHash(stateName);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			AnimatorStateInfo info = new AnimatorStateInfo();
			info.hash = stateHash;
			return info;
		}

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}
	}
}
