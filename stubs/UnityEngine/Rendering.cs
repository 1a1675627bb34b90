// Stand-in for the Unity engine (UnityEngine.dll): a plain renderer — shaders, materials, renderers, particle systems,
// cameras that fill their target texture with the background colour, textures with a real PNG encoder.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
		static readonly HashSet<string> globalKeywords = new HashSet<string>();

		Shader(string name)
		{
			this.name = name;
		}

		public static Shader Find(string name)
		{
			Shader shader;
			if (!shaders.TryGetValue(name, out shader) || !shader)
			{
				shader = new Shader(name);
				shaders[name] = shader;
			}
			return shader;
		}

		public static void EnableKeyword(string keyword) { globalKeywords.Add(keyword); }
		public static void DisableKeyword(string keyword) { globalKeywords.Remove(keyword); }
		public static bool IsKeywordEnabled(string keyword) { return globalKeywords.Contains(keyword); }

		internal static void ResetKeywords()
		{
			globalKeywords.Clear();
		}
	}

	public class Material : Object
	{
		public Material(Shader shader)
		{
			name = (object)shader != null ? shader.name : "";
		}

		public Vector2 mainTextureScale { get; set; } = Vector2.one;
		public Vector2 mainTextureOffset { get; set; } = Vector2.zero;
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public int lightmapIndex { get; set; } = -1;
		public bool isPartOfStaticBatch { get; internal set; }
		public Transform staticBatchRootTransform { get; internal set; }

		public Material material { get; set; }
	}

	public class MeshRenderer : Renderer
	{
	}

	// Draws nothing; its line has Unity's default two positions.
	public sealed class LineRenderer : Renderer
	{
		const int positionCount = 2;

		public void SetPosition(int index, Vector3 position)
		{
			if (index < 0 || index >= positionCount)
			{
				Debug.LogError("LineRenderer.SetPosition index out of bounds!");
			}
		}
	}

	public sealed class ParticleSystem : Component
	{
		double startTime = Engine.time;

		public float duration { get; set; } = 5f;

		public void Play()
		{
			startTime = Engine.time;
		}

		public bool IsAlive()
		{
			return Engine.time - startTime < duration;
		}
	}

	public static class StaticBatchingUtility
	{
		public static void Combine(GameObject[] gos, GameObject staticBatchRoot)
		{
			foreach (GameObject go in gos)
			{
				if (!go)
				{
					continue;
				}
				foreach (MeshRenderer renderer in go.GetComponents<MeshRenderer>())
				{
					renderer.isPartOfStaticBatch = true;
					renderer.staticBatchRootTransform = staticBatchRoot ? staticBatchRoot.transform : null;
				}
			}
		}
	}

	public struct LayerMask
	{
		static readonly string[] builtInLayers = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };

		public static int NameToLayer(string layerName)
		{
			return Array.IndexOf(builtInLayers, layerName);
		}
	}

	public enum TextureFormat
	{
		RGB24 = 3
	}

	public class Texture : Object
	{
		internal Color32[] pixels;
		int texWidth;
		int texHeight;

		internal Texture(int width, int height)
		{
			texWidth = width;
			texHeight = height;
			pixels = new Color32[width * height];
		}

		public virtual int width { get { return texWidth; } }
		public virtual int height { get { return texHeight; } }
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active { get; set; }

		public RenderTexture(int width, int height, int depth)
			: base(width, height)
		{
		}
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
			: base(width, height)
		{
		}

		public uint updateCount { get; private set; }

		public void ReadPixels(Rect source, int destX, int destY)
		{
			RenderTexture from = RenderTexture.active;
			if (!from)
			{
				Debug.LogError("ReadPixels: there is no active RenderTexture to read from.");
				return;
			}
			int sx = (int)source.x, sy = (int)source.y, w = (int)source.width, h = (int)source.height;
			for (int y = 0; y < h; y++)
			{
				for (int x = 0; x < w; x++)
				{
					int fx = sx + x, fy = sy + y, tx = destX + x, ty = destY + y;
					if (fx < 0 || fy < 0 || fx >= from.width || fy >= from.height || tx < 0 || ty < 0 || tx >= width || ty >= height)
					{
						continue;
					}
					pixels[ty * width + tx] = from.pixels[fy * from.width + fx];
				}
			}
		}

		public void Apply(bool updateMipmaps = true)
		{
			updateCount++;
		}

		public Color32[] GetPixels32()
		{
			return (Color32[])pixels.Clone();
		}

		public byte[] EncodeToPNG()
		{
			return Png.Encode(width, height, pixels);
		}
	}

	public class TextAsset : Object
	{
		readonly byte[] data;

		public TextAsset(string text)
		{
			data = Encoding.UTF8.GetBytes(text ?? "");
		}

		public TextAsset(byte[] bytes)
		{
			data = (byte[])bytes.Clone();
		}

		public string text { get { return Encoding.UTF8.GetString(data); } }
		public byte[] bytes { get { return (byte[])data.Clone(); } }
	}

	public sealed class Camera : Behaviour
	{
		Rect viewport = new Rect(0f, 0f, 1f, 1f);
		float explicitAspect = -1f;

		public Color backgroundColor { get; set; } = new Color(0.192156866f, 0.3019608f, 0.474509805f, 0f);
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public RenderTexture targetTexture { get; set; }

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.LiveObjects())
				{
					if (go.activeInHierarchy && go.CompareTag("MainCamera"))
					{
						Camera camera = go.GetComponent<Camera>();
						if (camera && camera.enabled)
						{
							return camera;
						}
					}
				}
				return null;
			}
		}

		Vector2 TargetSize
		{
			get
			{
				return targetTexture ? new Vector2(targetTexture.width, targetTexture.height) : new Vector2(Screen.width, Screen.height);
			}
		}

		public Rect rect
		{
			get { return viewport; }
			set { viewport = value; }
		}

		public Rect pixelRect
		{
			get
			{
				Vector2 size = TargetSize;
				return new Rect(viewport.x * size.x, viewport.y * size.y, viewport.width * size.x, viewport.height * size.y);
			}
			set
			{
				Vector2 size = TargetSize;
				viewport = new Rect(value.x / size.x, value.y / size.y, value.width / size.x, value.height / size.y);
			}
		}

		public float aspect
		{
			get
			{
				if (explicitAspect > 0f)
				{
					return explicitAspect;
				}
				Rect r = pixelRect;
				return r.height > 0f ? r.width / r.height : 1f;
			}
			set { explicitAspect = value; }
		}

		public void ResetAspect()
		{
			explicitAspect = -1f;
		}

		public void Render()
		{
			RenderTexture target = targetTexture;
			if (!target)
			{
				return;
			}
			Color32 fill = backgroundColor;
			Rect r = pixelRect;
			int x0 = Math.Max(0, (int)r.x), y0 = Math.Max(0, (int)r.y);
			int x1 = Math.Min(target.width, (int)(r.x + r.width)), y1 = Math.Min(target.height, (int)(r.y + r.height));
			for (int y = y0; y < y1; y++)
			{
				for (int x = x0; x < x1; x++)
				{
					target.pixels[y * target.width + x] = fill;
				}
			}
		}

		Vector3 ToLocal(Vector3 world)
		{
			return Quaternion.Inverse(transform.rotation) * (world - transform.position);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = ToLocal(position);
			Rect r = pixelRect;
			float nx, ny;
			if (orthographic)
			{
				nx = local.x / (orthographicSize * aspect);
				ny = local.y / orthographicSize;
			}
			else
			{
				float tan = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
				float z = Math.Abs(local.z) > 1e-6f ? local.z : 1e-6f;
				nx = local.x / (z * tan * aspect);
				ny = local.y / (z * tan);
			}
			return new Vector3(r.x + (nx + 1f) * 0.5f * r.width, r.y + (ny + 1f) * 0.5f * r.height, local.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Rect r = pixelRect;
			float nx = (position.x - r.x) / r.width * 2f - 1f;
			float ny = (position.y - r.y) / r.height * 2f - 1f;
			Quaternion rot = transform.rotation;
			if (orthographic)
			{
				Vector3 local = new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, nearClipPlane);
				return new Ray(transform.position + rot * local, rot * Vector3.forward);
			}
			float tan = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 direction = new Vector3(nx * tan * aspect, ny * tan, 1f);
			return new Ray(transform.position + rot * (direction * nearClipPlane), rot * direction);
		}
	}

	internal static class Png
	{
		static readonly uint[] crcTable = BuildCrcTable();

		static uint[] BuildCrcTable()
		{
			uint[] table = new uint[256];
			for (uint n = 0; n < 256; n++)
			{
				uint c = n;
				for (int k = 0; k < 8; k++)
				{
					c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
				}
				table[n] = c;
			}
			return table;
		}

		static uint Crc(byte[] data, int offset, int count)
		{
			uint c = 0xFFFFFFFFu;
			for (int i = offset; i < offset + count; i++)
			{
				c = crcTable[(c ^ data[i]) & 0xFF] ^ (c >> 8);
			}
			return c ^ 0xFFFFFFFFu;
		}

		static void WriteUInt32(Stream s, uint v)
		{
			s.WriteByte((byte)(v >> 24));
			s.WriteByte((byte)(v >> 16));
			s.WriteByte((byte)(v >> 8));
			s.WriteByte((byte)v);
		}

		static void WriteChunk(Stream s, string type, byte[] data)
		{
			byte[] chunk = new byte[4 + data.Length];
			Encoding.ASCII.GetBytes(type, 0, 4, chunk, 0);
			Array.Copy(data, 0, chunk, 4, data.Length);
			WriteUInt32(s, (uint)data.Length);
			s.Write(chunk, 0, chunk.Length);
			WriteUInt32(s, Crc(chunk, 0, chunk.Length));
		}

		// Pixels are stored bottom-up (as Unity's textures); PNG rows go top-down. RGB24 textures give RGB PNGs.
		internal static byte[] Encode(int width, int height, Color32[] pixels)
		{
			MemoryStream raw = new MemoryStream();
			for (int y = height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < width; x++)
				{
					Color32 c = pixels[y * width + x];
					raw.WriteByte(c.r);
					raw.WriteByte(c.g);
					raw.WriteByte(c.b);
				}
			}
			MemoryStream compressed = new MemoryStream();
			using (ZLibStream z = new ZLibStream(compressed, CompressionLevel.Optimal, true))
			{
				raw.Position = 0;
				raw.CopyTo(z);
			}
			MemoryStream header = new MemoryStream();
			WriteUInt32(header, (uint)width);
			WriteUInt32(header, (uint)height);
			header.WriteByte(8);
			header.WriteByte(2);
			header.WriteByte(0);
			header.WriteByte(0);
			header.WriteByte(0);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			WriteChunk(png, "IHDR", header.ToArray());
			WriteChunk(png, "IDAT", compressed.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
	}
}
