// Stand-in for the Unity engine (UnityEngine): renderers, Material, Light and ParticleSystem kept as values.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Material() { name = "Sprites-Default"; }
	}

	public class Renderer : Component
	{
		static readonly List<string> _layers = new List<string> { "Default" };
		public bool enabled = true;
		public int sortingOrder;
		public int sortingLayerID;
		public Bounds localBounds;
		Material _material;
		public Material material { get => _material ??= new Material(); set => _material = value; }
		public string sortingLayerName
		{
			get => _layers[sortingLayerID];
			set { if (!_layers.Contains(value)) _layers.Add(value); sortingLayerID = _layers.IndexOf(value); }
		}
		protected virtual Bounds LocalBox => localBounds;
		public Bounds bounds => transform.WorldBounds(LocalBox);
		/// <summary>
		/// Visibility is worked out here from enabled, the active state, a non-empty box and
		/// Camera.Sees, whereas Unity reports whether any camera rendered the renderer.
		/// </summary>
		public bool isVisible => enabled && gameObject.activeInHierarchy && LocalBox.size != Vector3.zero && Camera.Sees(this);
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		protected override Bounds LocalBox => sprite == null ? default : sprite.bounds;
	}

	public class MeshRenderer : Renderer { }

	public enum LightType { Directional = 1, Point = 2 }

	public class Light : Behaviour
	{
		public LightType type = LightType.Point;
		public Color color = Color.white;
		public float intensity = 1, bounceIntensity = 1;
	}

	public class ParticleSystem : Component
	{
		public struct ShapeModule { public Vector3 box { get; set; } }
		public ShapeModule shape;
		public bool isPlaying { get; private set; }
		public bool hasParticles { get; private set; }
		public void Play() => isPlaying = hasParticles = true;
		public void Stop() => isPlaying = false;
		public void Clear() => hasParticles = false;
	}
}
