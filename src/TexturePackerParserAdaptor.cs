using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Reads the JSON that TexturePacker writes for a sprite sheet (frames as a hash keyed by name or
/// as an array, plus meta) into a TexturePackerSprite.DataObject. Frames are ordered by name, so
/// an animation's numbered frames play in order. Parsed sheets are kept per text until
/// ClearCache.
/// </summary>
public static class TexturePackerParserAdaptor
{
	/// <summary>
	/// Keyed by the full JSON text. The same text always returns the same DataObject instance, so
	/// any change a caller makes to it shows up in later Parse results until ClearCache.
	/// </summary>
	private static Dictionary<string, TexturePackerSprite.DataObject> cache = new Dictionary<string, TexturePackerSprite.DataObject>();

	public static TexturePackerSprite.DataObject Parse(string json)
	{
		TexturePackerSprite.DataObject dataObject;
		if (cache.TryGetValue(json, out dataObject))
		{
			return dataObject;
		}

		JsonData data = JsonMapper.ToObject(json);
		dataObject = new TexturePackerSprite.DataObject();
		dataObject.framesList = ReadFrames(data["frames"]);
		dataObject.meta = ReadMeta(data["meta"]);

		cache[json] = dataObject;
		return dataObject;
	}

	public static void ClearCache()
	{
		cache.Clear();
	}

	private static List<TexturePackerSprite.FrameObject> ReadFrames(JsonData frames)
	{
		List<KeyValuePair<string, JsonData>> named = new List<KeyValuePair<string, JsonData>>();
		if (frames.IsArray)
		{
			for (int i = 0; i < frames.Count; i++)
			{
				// Array form: the frame's name comes from its "filename" entry. Hash form uses the
				// key instead.
				named.Add(new KeyValuePair<string, JsonData>((string)frames[i]["filename"], frames[i]));
			}
		}
		else
		{
			foreach (string name in frames.Keys)
			{
				named.Add(new KeyValuePair<string, JsonData>(name, frames[name]));
			}
		}
		// The sort is ordinal, so "walk10" sorts before "walk2" because '1' < '2'. Frame numbers
		// must be zero-padded for animations to play in order.
		named.Sort((a, b) => string.CompareOrdinal(a.Key, b.Key));

		List<TexturePackerSprite.FrameObject> framesList = new List<TexturePackerSprite.FrameObject>();
		foreach (KeyValuePair<string, JsonData> entry in named)
		{
			framesList.Add(ReadFrame(entry.Value));
		}
		return framesList;
	}

	private static TexturePackerSprite.FrameObject ReadFrame(JsonData data)
	{
		TexturePackerSprite.FrameObject frameObject = new TexturePackerSprite.FrameObject();

		JsonData frame = data["frame"];
		frameObject.frame = new TexturePackerSprite.FrameObject.Frame();
		frameObject.frame.x = ReadInt(frame["x"]);
		frameObject.frame.y = ReadInt(frame["y"]);
		frameObject.frame.w = ReadInt(frame["w"]);
		frameObject.frame.h = ReadInt(frame["h"]);

		frameObject.rotated = (bool)data["rotated"];
		frameObject.trimmed = (bool)data["trimmed"];

		JsonData spriteSourceSize = data["spriteSourceSize"];
		frameObject.spriteSourceSize = new TexturePackerSprite.FrameObject.SpriteSourceSize();
		frameObject.spriteSourceSize.x = ReadInt(spriteSourceSize["x"]);
		frameObject.spriteSourceSize.y = ReadInt(spriteSourceSize["y"]);
		frameObject.spriteSourceSize.w = ReadInt(spriteSourceSize["w"]);
		frameObject.spriteSourceSize.h = ReadInt(spriteSourceSize["h"]);

		JsonData sourceSize = data["sourceSize"];
		frameObject.sourceSize = new TexturePackerSprite.FrameObject.SourceSize();
		frameObject.sourceSize.w = ReadInt(sourceSize["w"]);
		frameObject.sourceSize.h = ReadInt(sourceSize["h"]);

		return frameObject;
	}

	private static TexturePackerSprite.Meta ReadMeta(JsonData data)
	{
		TexturePackerSprite.Meta meta = new TexturePackerSprite.Meta();
		meta.image = (string)data["image"];
		meta.format = (string)data["format"];

		JsonData size = data["size"];
		meta.size = new TexturePackerSprite.Meta.Size();
		meta.size.w = ReadInt(size["w"]);
		meta.size.h = ReadInt(size["h"]);

		// TexturePacker writes the scale as text ("1"); a number is read as well.
		JsonData scale = data["scale"];
		// InvariantCulture lets "0.5" parse the same way on devices whose locale uses a comma as
		// the decimal separator.
		meta.scale = scale.IsString ? float.Parse((string)scale, System.Globalization.CultureInfo.InvariantCulture) : (float)ReadDouble(scale);
		return meta;
	}

	private static int ReadInt(JsonData value)
	{
		// A non-integer number is truncated toward zero, so 12.7 becomes 12 and -0.5 becomes 0.
		return value.IsInt ? (int)value : (int)ReadDouble(value);
	}

	private static double ReadDouble(JsonData value)
	{
		// LitJson keeps int, long and double apart, and a cast to the wrong kind throws. This
		// function checks the kind before each cast.
		if (value.IsInt)
		{
			return (int)value;
		}
		if (value.IsLong)
		{
			return (long)value;
		}
		return (double)value;
	}
}
