// Stand-in for Unity's built-in components and assets: Camera, colliders (world-space bounds),
// Rigidbody, renderers, meshes, materials, textures, audio (isPlaying lasts the clip's length),
// Animator and Animation (parameters and the last state played), particles, lights, text,
// NavMeshAgent (moves toward its destination at speed; a legacy Stop holds until Resume, a new
// destination included) and the UI Text. Reading MeshFilter.mesh
// first copies the shared mesh, as in Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public int cullingMask = -1;
		public static Camera current;
		public static Camera main {
			get {
				GameObject g = Engine.objects.FirstOrDefault (o => o.activeInHierarchy && o.tag == "MainCamera" && o.GetComponent<Camera> () is Camera c && c.enabled);
				return g ? g.GetComponent<Camera> () : null;
			}
		}
		float Focal { get { return Screen.height * 0.5f / Mathf.Tan (fieldOfView * 0.5f * Mathf.Deg2Rad); } }
		public Vector3 WorldToScreenPoint (Vector3 p) {
			Vector3 l = Quaternion.Inverse (transform.rotation) * (p - transform.position);
			float z = Math.Abs (l.z) < 1e-5f ? 1e-5f : l.z;
			return new Vector3 (Screen.width * 0.5f + l.x / z * Focal, Screen.height * 0.5f + l.y / z * Focal, l.z);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		protected virtual Bounds Local { get { return new Bounds (Vector3.zero, Vector3.one); } }
		public Bounds bounds {
			get {
				Bounds l = Local, w = new Bounds (transform.TransformPoint (l.center), Vector3.zero);
				for (int i = 0; i < 8; i++)
					w.Encapsulate (transform.TransformPoint (l.center + Vector3.Scale (l.extents, new Vector3 ((i & 1) * 2 - 1, (i & 2) - 1, (i & 4) / 2 - 1))));
				return w;
			}
		}
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody> (); } }
		public bool Raycast (Ray ray, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit ();
			// Hits are tested against the collider's world bounding box, so spheres, capsules and
			// meshes act as boxes and the normal is the reversed ray direction; Unity tests the
			// real shape and returns its surface normal.
			float d = bounds.RayDistance (ray);
			if (d < 0 || d > maxDistance) return false;
			hit.collider = this;
			hit.distance = d;
			hit.point = ray.GetPoint (d);
			hit.normal = -ray.direction;
			return true;
		}
	}
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
		protected override Bounds Local { get { return new Bounds (center, size); } }
	}
	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		protected override Bounds Local { get { return new Bounds (center, Vector3.one * radius * 2); } }
	}
	public class CapsuleCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f, height = 2f;
		public int direction = 1;
		protected override Bounds Local {
			get {
				Vector3 s = Vector3.one * radius * 2;
				s[direction] = Math.Max (height, radius * 2);
				return new Bounds (center, s);
			}
		}
	}
	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
		protected override Bounds Local { get { return sharedMesh != null ? sharedMesh.bounds : base.Local; } }
	}

	public class CharacterJoint : Component { }

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic, freezeRotation;
		public float mass = 1f;
		// forces change the velocity; the stand-in runs no physics simulation
		public void AddForce (Vector3 f) { AddForce (f, ForceMode.Force); }
		public void AddForce (Vector3 f, ForceMode mode) {
			// Unlike Unity, Force and Acceleration are not scaled by the fixed time step here, so
			// they change the velocity as fully as Impulse and VelocityChange.
			velocity += mode == ForceMode.Force || mode == ForceMode.Impulse ? f / mass : f;
		}
	}

	public class Texture : Object
	{
		public int width = 1, height = 1;
	}
	public class Texture2D : Texture
	{
		public Texture2D (int width, int height) { this.width = width; this.height = height; name = "Texture2D"; }
		Color[] pixels;
		internal Color[] applied;
		public void SetPixel (int x, int y, Color c) { if (pixels == null) pixels = new Color[width * height]; pixels[y * width + x] = c; }
		public void Apply () { applied = pixels == null ? null : (Color[])pixels.Clone (); }
	}
	public class Shader : Object
	{
		/// <summary>
		/// Unity returns null for a shader name it cannot find; this stub returns a new Shader for
		/// any name.
		/// </summary>
		public static Shader Find (string name) { return new Shader { name = name }; }
	}
	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Shader shader;
		public Material (Shader shader) { this.shader = shader; name = shader != null ? shader.name : "Material"; }
		public Material (Material source) { color = source.color; mainTexture = source.mainTexture; shader = source.shader; name = source.name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>
		/// A plain field: reading material gives the shared object, where Unity's Renderer.material
		/// makes a per-renderer copy first.
		/// </summary>
		public Material material;
		public Material[] materials = new Material[0];
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0], normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
		public Bounds bounds;
		public void RecalculateBounds () {
			if (vertices.Length == 0) { bounds = new Bounds (); return; }
			Bounds b = new Bounds (vertices[0], Vector3.zero);
			foreach (Vector3 v in vertices) b.Encapsulate (v);
			bounds = b;
		}
		public void RecalculateNormals () {
			Vector3[] n = new Vector3[vertices.Length];
			for (int i = 0; i + 2 < triangles.Length; i += 3) {
				int a = triangles[i], b = triangles[i + 1], c = triangles[i + 2];
				Vector3 f = Vector3.Cross (vertices[b] - vertices[a], vertices[c] - vertices[a]);
				n[a] += f; n[b] += f; n[c] += f;
			}
			normals = n.Select (v => v.normalized).ToArray ();
		}
		internal Mesh Copy () {
			return new Mesh { name = name + " Instance", vertices = (Vector3[])vertices.Clone (), normals = (Vector3[])normals.Clone (),
				uv = (Vector2[])uv.Clone (), triangles = (int[])triangles.Clone (), bounds = bounds };
		}
	}
	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		[NonSerialized] Mesh instance;
		// reading mesh gives this filter its own copy of the shared mesh first, as in Unity
		public Mesh mesh {
			get { if (sharedMesh != null && sharedMesh != instance) sharedMesh = instance = sharedMesh.Copy (); return sharedMesh; }
			set { sharedMesh = instance = value; }
		}
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip (string name, float length) { this.name = name; this.length = length; }
	}
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop;
		float startTime = -1, endTime = -1;
		public bool isPlaying {
			get { return startTime >= 0 && clip != null && (loop || Time.realtimeSinceStartup < endTime); }
		}
		public void Play () {
			startTime = Time.realtimeSinceStartup;
			endTime = startTime + (clip != null ? clip.length : 0);
		}
		public void Stop () { startTime = -1; }
		public void Pause () { startTime = -1; }
		/// <summary>
		/// Both one-shot methods only log the clip name; Unity plays the clip.
		/// </summary>
		public void PlayOneShot (AudioClip c) { PlayOneShot (c, 1f); }
		public void PlayOneShot (AudioClip c, float volumeScale) { Debug.Log ("PlayOneShot " + (c ? c.name : "null")); }
		public static void PlayClipAtPoint (AudioClip c, Vector3 position) { Debug.Log ("PlayClipAtPoint " + (c ? c.name : "null")); }
	}

	public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }
	public class Animator : Behaviour
	{
		public AnimatorUpdateMode updateMode;
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object> ();
		public string state = "";
		public float speed = 1f;
		public void SetBool (string n, bool v) { parameters[n] = v; }
		public void SetInteger (string n, int v) { parameters[n] = v; }
		public void SetFloat (string n, float v) { parameters[n] = v; }
		public void SetTrigger (string n) { parameters[n] = "trigger"; }
		public bool GetBool (string n) { object v; return parameters.TryGetValue (n, out v) && v is bool && (bool)v; }
		public int GetInteger (string n) { object v; return parameters.TryGetValue (n, out v) && v is int ? (int)v : 0; }
		public float GetFloat (string n) { object v; return parameters.TryGetValue (n, out v) && v is float ? (float)v : 0; }
		public void Play (string s) { state = s; }
		/// <summary>
		/// Switches the state at once with no blend, where Unity fades over the duration; the Set
		/// calls accept any name, while Unity warns about undefined parameters.
		/// </summary>
		public void CrossFade (string s, float duration) { state = s; }
	}

	public class AnimationClip : Object { public float length; }
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public string playing = "";
		public bool isPlaying { get { return playing != ""; } }
		/// <summary>
		/// Play succeeds for any name, and isPlaying stays true until Stop; Unity's Play returns
		/// false when there is no such clip, and playback ends when a non-looping clip finishes.
		/// </summary>
		public bool Play () { playing = clip ? clip.name : "default"; return true; }
		public bool Play (string name) { playing = name; return true; }
		public void CrossFade (string name) { playing = name; }
		public void Stop () { playing = ""; }
	}

	[Serializable]
	public struct Keyframe
	{
		public float time, value;
		public Keyframe (float time, float value) { this.time = time; this.value = value; }
	}
	[Serializable]
	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve (params Keyframe[] keys) { this.keys = keys; }
		// piecewise linear between the keys
		public float Evaluate (float t) {
			// Tangents play no part here; Unity interpolates between keys along their tangents.
			if (keys == null || keys.Length == 0) return 0;
			if (t <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (t <= keys[i].time) {
					Keyframe a = keys[i - 1], b = keys[i];
					return a.value + (b.value - a.value) * (t - a.time) / (b.time - a.time);
				}
			return keys[keys.Length - 1].value;
		}
		public static AnimationCurve Linear (float t0, float v0, float t1, float v1) { return new AnimationCurve (new Keyframe (t0, v0), new Keyframe (t1, v1)); }
	}

	public class ParticleSystem : Component
	{
		public bool playing, loop = true;
		public float duration = 1f;
		float stopTime = -1;
		public bool isPlaying { get { return playing && (loop || Time.time < stopTime); } }
		public void Play () { playing = true; stopTime = Time.time + duration; }
		public void Stop () { playing = false; }
		public void Pause () { playing = false; }
		/// <summary>
		/// Clear does nothing, where Unity removes live particles; Emit ignores count and starts
		/// the whole system, where Unity emits that many particles without starting it.
		/// </summary>
		public void Clear () { }
		public void Emit (int count) { Play (); }
		public bool IsAlive () { return isPlaying; }
		public bool IsAlive (bool withChildren) { return isPlaying; }
	}
	public class ParticleEmitter : Component
	{
		public bool emit = true, enabled = true;
	}
	public class ParticleRenderer : Renderer { }

	public class Light : Behaviour
	{
		public float intensity = 1f, range = 10f;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
	}
	public class GUIElement : Behaviour { }
	public class GUIText : GUIElement
	{
		public string text = "";
		public Color color = Color.white;
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour { public Color color = Color.white; }
	public class Text : Graphic { public string text = ""; public int fontSize = 14; }
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		Vector3 dest;
		public Vector3 destination { get { return dest; } set { SetDestination (value); } }
		public float speed = 3.5f, stoppingDistance, baseOffset, radius = 0.5f, height = 2f;
		public bool isStopped, updateRotation = true, hasPath;
		public Vector3 velocity;
		public bool SetDestination (Vector3 target) { dest = target; hasPath = true; return true; }
		public void Stop () { isStopped = true; }
		public void Resume () { isStopped = false; }
		/// <summary>
		/// Walks straight toward the destination at full speed with no path search, obstacles or
		/// acceleration, unlike Unity's agent, which follows a NavMesh path.
		/// </summary>
		void Update () {
			velocity = Vector3.zero;
			if (isStopped || !hasPath) return;
			Vector3 to = destination - transform.position;
			if (to.magnitude <= Math.Max (stoppingDistance, 0.01f)) return;
			Vector3 step = Vector3.MoveTowards (transform.position, destination, speed * Time.deltaTime) - transform.position;
			transform.position += step;
			velocity = step / Math.Max (Time.deltaTime, 1e-6f);
			Vector3 flat = new Vector3 (to.x, 0, to.z);
			if (updateRotation && flat.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation (flat);
		}
	}
}
