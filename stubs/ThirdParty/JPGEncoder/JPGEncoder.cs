// Stand-in for the community JPGEncoder.cs for Unity (port of as3corelib's JPGEncoder): the encoding itself is
// handed on to SkiaSharp.
using SkiaSharp;
using UnityEngine;

public class JPGEncoder
{
	readonly Color32[] pixels;
	readonly int width;
	readonly int height;
	readonly int quality;
	byte[] bytes;

	// quality 1..100, as in as3corelib
	public JPGEncoder(Texture2D texture, float quality)
	{
		pixels = texture.GetPixels32();
		width = texture.width;
		height = texture.height;
		this.quality = (int)Mathf.Clamp(quality, 1.0f, 100.0f);
	}

	public void doEncoding()
	{
		// Unity's rows run bottom-up, an image's top-down.
		byte[] rgba = new byte[width * height * 4];
		for (int y = 0; y < height; y++)
		{
			int sourceRow = (height - 1 - y) * width;
			for (int x = 0; x < width; x++)
			{
				Color32 pixel = pixels[sourceRow + x];
				int target = (y * width + x) * 4;
				rgba[target] = pixel.r;
				rgba[target + 1] = pixel.g;
				rgba[target + 2] = pixel.b;
				rgba[target + 3] = pixel.a;
			}
		}

		SKImageInfo info = new SKImageInfo(width, height, SKColorType.Rgba8888, SKAlphaType.Opaque);
		using (SKImage image = SKImage.FromPixelCopy(info, rgba, width * 4))
		using (SKData data = image.Encode(SKEncodedImageFormat.Jpeg, quality))
		{
			bytes = data.ToArray();
		}
	}

	public byte[] GetBytes()
	{
		return bytes;
	}
}
