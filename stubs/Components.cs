// Stand-in for the Unity engine's components, not Unity itself: GUI elements, cameras, colliders, sound, animation and
// rendering, only as far as the scripts in src/ use them. Nothing is drawn or heard; the host reads their state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(string name) : base(name) { }
	}

	public class AudioClip : Object
	{
		public float length = 1;

		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class Material : Object
	{
		public Color color = Color.white;

		public Material(string name) { this.name = name; }
		public Material(Material source) { name = source.name; color = source.color; }

		/// <summary>
		/// Only the name _Color changes this stub's color, and any other property name is ignored,
		/// whereas Unity sets that shader property on the material.
		/// </summary>
		public void SetColor(string propertyName, Color value) { if (propertyName == "_Color") color = value; }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		/// <summary>Screen rectangle as Unity 4 placed it: position times the screen size, plus pixelInset.</summary>
		public Rect screenRect
		{
			get
			{
				Vector3 p = transform.position;
				return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
			}
		}

		public bool HitTest(Vector3 screenPosition) { return screenRect.Contains(screenPosition); }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public static class GUI
	{
		/// <summary>
		/// Records the rectangle and texture in Engine.Drawn and draws nothing, where Unity paints
		/// the texture on screen during OnGUI.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image) { Engine.Drawn.Add(new KeyValuePair<Rect, Texture>(position, image)); }
	}

	/// <summary>A perspective camera looking along its forward.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main { get { return Engine.Components<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); } }

		float Tan { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float sx = v.x / (v.z * Tan * Aspect), sy = v.y / (v.z * Tan);
			return new Vector3((sx + 1) / 2 * Screen.width, (sy + 1) / 2 * Screen.height, v.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float sx = position.x / Screen.width * 2 - 1, sy = position.y / Screen.height * 2 - 1;
			return new Ray(transform.position, transform.rotation * new Vector3(sx * Tan * Aspect, sy * Tan, 1));
		}
	}

	/// <summary>A box of the given size about its transform, scaled with it.</summary>
	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Vector3 center, size = Vector3.one;

		/// <summary>
		/// The box is sized and offset by scale alone and ignores rotation, unlike Unity, whose
		/// bounds enclose the rotated collider along the world axes.
		/// </summary>
		public Bounds bounds
		{
			get
			{
				Vector3 s = Vector3.Scale(transform.lossyScale, size);
				return new Bounds(transform.position + Vector3.Scale(transform.lossyScale, center), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider the ray enters, triggers included as in Unity 4.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Engine.Components<Collider>().Where(c => c.enabled))
			{
				float d = c.bounds.Enter(ray);
				if (d >= 0 && d <= distance && d < hitInfo.distance) hitInfo = new RaycastHit { collider = c, distance = d };
			}
			return hitInfo.collider != null;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float playingUntil = float.MinValue;

		public bool isPlaying { get { return Time.time < playingUntil; } }

		public void Play() { playingUntil = clip == null ? float.MinValue : Time.time + clip.length; }
		public void Stop() { playingUntil = float.MinValue; }

		public void PlayOneShot(AudioClip oneShot)
		{
			if (oneShot != null) playingUntil = Math.Max(playingUntil, Time.time + oneShot.length);
		}
	}

	public class AnimationState
	{
		public float speed = 1, length;
		internal float started = float.MinValue;
	}

	/// <summary>Clips by name, the first added played by Play(); a clip plays for its length.</summary>
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string first;

		public void AddClip(string name, float length)
		{
			states[name] = new AnimationState { length = length };
			if (first == null) first = name;
		}

		public AnimationState this[string name] { get { AnimationState s; states.TryGetValue(name, out s); return s; } }

		public bool Play() { return first != null && Play(first); }

		public bool Play(string name)
		{
			AnimationState s = this[name];
			if (s == null) return false;
			s.started = Time.time;
			return true;
		}

		/// <summary>
		/// Switches to the clip at once with no blend, unlike Unity's CrossFade, which fades out
		/// the playing clips over a default 0.3 seconds.
		/// </summary>
		public void CrossFade(string name) { Play(name); }
		public void Stop() { foreach (AnimationState s in states.Values) s.started = float.MinValue; }
		public void Rewind() { foreach (AnimationState s in states.Values.Where(s => s.started > float.MinValue)) s.started = Time.time; }

		public bool IsPlaying(string name)
		{
			AnimationState s = this[name];
			return s != null && (Time.time - s.started) * s.speed < s.length;
		}

		internal override Component Copy()
		{
			Animation a = (Animation)base.Copy();
			a.states = states.ToDictionary(p => p.Key, p => new AnimationState { speed = p.Value.speed, length = p.Value.length });
			return a;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		bool ownMaterial;

		/// <summary>This renderer's own copy of its material, made on first use as in Unity.</summary>
		public Material material
		{
			get
			{
				if (!ownMaterial && sharedMaterial != null) { sharedMaterial = new Material(sharedMaterial); ownMaterial = true; }
				return sharedMaterial;
			}
			set { sharedMaterial = value; ownMaterial = false; }
		}

		internal override Component Copy()
		{
			Renderer r = (Renderer)base.Copy();
			r.ownMaterial = false;
			return r;
		}
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];

		public void SetPosition(int index, Vector3 position) { positions[index] = position; }

		internal override Component Copy()
		{
			LineRenderer r = (LineRenderer)base.Copy();
			r.positions = (Vector3[])positions.Clone();
			return r;
		}
	}
}
