// Stand-in for the Unity engine's built-in components and assets (Collider, Camera, Animator,
// ParticleEmitter, Terrain, Texture2D, Sprite, UI.Text, UI.Image) and inspector attributes; not
// Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
	}

	public class Camera : Behaviour
	{
		/// <summary>The first Camera on an active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get { return GameObject.scene.Where (g => g.activeInHierarchy && g.tag == "MainCamera").Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool (string name)
		{
			bool value;
			return bools.TryGetValue (name, out value) && value;
		}
	}

	public struct Particle
	{
		public Vector3 position;
	}

	public class ParticleEmitter : Component
	{
		Particle[] current = new Particle[0];

		/// <summary>A copy: changes take effect once assigned back.</summary>
		public Particle[] particles
		{
			get { return (Particle[])current.Clone (); }
			set { current = (Particle[])value.Clone (); }
		}
	}

	public class Terrain : Behaviour
	{
		public TerrainData terrainData = new TerrainData ();

		public static Terrain activeTerrain
		{
			get { return FindObjectOfType (typeof (Terrain)) as Terrain; }
		}
	}

	public class TerrainData : Object
	{
		float[,] heights = new float[33, 33];

		public float[,] GetHeights (int xBase, int yBase, int width, int height)
		{
			float[,] region = new float[height, width];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
					region[y, x] = heights[yBase + y, xBase + x];
			return region;
		}

		public void SetHeights (int xBase, int yBase, float[,] region)
		{
			for (int y = 0; y < region.GetLength (0); y++)
				for (int x = 0; x < region.GetLength (1); x++)
					heights[yBase + y, xBase + x] = region[y, x];
		}
	}

	public class Texture2D : Object
	{
		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public int width { get; private set; }
		public int height { get; private set; }

		/// <summary>Takes the size from a PNG's header chunk (two big-endian ints from byte 16); false for anything else.</summary>
		public bool LoadImage (byte[] data)
		{
			// This stub reads only a PNG's width and height and loads no pixels, unlike Unity,
			// which also decodes JPG data and fills the texture.
			if (data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G')
				return false;
			width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
			height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			return true;
		}
	}

	public class Sprite : Object
	{
		public Rect rect { get; private set; }

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot)
		{
			// The texture and pivot are ignored here, unlike Unity, whose sprite keeps its
			// texture.
			return new Sprite { rect = rect };
		}
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute (string tooltip)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
		public Color color = new Color (1f, 1f, 1f, 1f);
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}
