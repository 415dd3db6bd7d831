// Stand-in for the Unity engine (not Unity itself): sound, particles, animators, renderers and
// cameras. Nothing is drawn or heard; each keeps the state the scripts read.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	/// <summary>A clip plays for its length in real time.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float endsAt = -1;
		public bool isPlaying { get { return Time.unscaledTime < endsAt; } }
		public void PlayOneShot(AudioClip c) { endsAt = Time.unscaledTime + (c == null ? 0 : c.length); }
	}

	/// <summary>Plays for its duration from the moment it comes alive.</summary>
	public class ParticleSystem : Component
	{
		public float duration = 0.5f;
		float endsAt = -1;
		public bool isPlaying { get { return Time.time < endsAt; } }
		public void Play() { endsAt = Time.time + duration; }
	}

	/// <summary>Keeps its bools and the last state played. A host may add animation events: when a
	/// state is played or a bool is set true under the given name, the named method is sent to the
	/// object after the delay.</summary>
	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		List<KeyValuePair<string, KeyValuePair<float, string>>> events = new List<KeyValuePair<string, KeyValuePair<float, string>>>();
		public string state { get; private set; }
		public void Play(string stateName) { state = stateName; Fire(stateName); }
		public void SetBool(string n, bool v)
		{
			bools[n] = v;
			if (v) Fire(n);
		}
		public bool GetBool(string n) { bool v; return bools.TryGetValue(n, out v) && v; }
		public void AddEvent(string on, float delay, string method)
		{
			events.Add(new KeyValuePair<string, KeyValuePair<float, string>>(on, new KeyValuePair<float, string>(delay, method)));
		}
		void Fire(string n)
		{
			foreach (var e in events)
				if (e.Key == n) { string m = e.Value.Value; Host.After(e.Value.Key, () => { if (this) gameObject.SendMessage(m); }); }
		}
		internal override Component Clone()
		{
			Animator a = (Animator)base.Clone();
			a.bools = new Dictionary<string, bool>(bools);
			a.events = new List<KeyValuePair<string, KeyValuePair<float, string>>>(events);
			return a;
		}
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public Material material;
	}

	/// <summary>One plain projection: the camera looks along its forward axis and orthographicSize is
	/// half the visible height in world units; the viewport is 0..1 across the screen.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0, 0, 1, 1);
		public static Camera main
		{
			get
			{
				foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (g.GetComponent<Camera>() != null) return g.GetComponent<Camera>();
				return null;
			}
		}
		float aspect { get { return (float)Screen.width / Screen.height; } }
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3(0.5f + l.x / (2 * orthographicSize * aspect), 0.5f + l.y / (2 * orthographicSize), l.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 l = new Vector3((v.x - 0.5f) * 2 * orthographicSize * aspect, (v.y - 0.5f) * 2 * orthographicSize, v.z);
			return transform.position + transform.rotation * l;
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
	}
}
