// Stand-in for Easy Save 2 (ES2): a small working replacement written from the game's callers. Files under Application.persistentDataPath.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Save files by name. Each file is a run of values written one after another and read back in the
/// same order. A plain class is written as its public instance fields in declared order (each
/// written as if by Write), a list as its count then its items, a dictionary as its count then its
/// key, value pairs; int, float, bool, long, double, string and enums as themselves.
/// </summary>
public static class ES2
{
	public static bool Exists(string name)
	{
		return File.Exists(path(name));
	}

	public static void Delete(string name)
	{
		if (Exists(name)) {
			File.Delete(path(name));
		}
	}

	internal static string path(string name)
	{
		return Path.Combine(Application.persistentDataPath, name);
	}

	// Each value on file starts with one of these, so a read that does not match the write fails at once.
	internal enum Kind : byte { Int, Float, Bool, Long, Double, String, Enum, Count }

	/// <summary>Public instance fields, base class first, each class's in declared order.</summary>
	internal static FieldInfo[] fields(Type type)
	{
		List<FieldInfo> result = new List<FieldInfo>();
		for (Type t = type; t != null && t != typeof(object); t = t.BaseType) {
			FieldInfo[] declared = t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			result.InsertRange(0, declared.OrderBy(f => f.MetadataToken));
		}
		return result.ToArray();
	}

	internal static bool isGeneric(Type type, Type definition)
	{
		return type.IsGenericType && type.GetGenericTypeDefinition() == definition;
	}
}

public class ES2Writer : IDisposable
{
	private readonly string mName;
	private readonly MemoryStream mStream = new MemoryStream();
	private readonly BinaryWriter mWriter;

	private ES2Writer(string name)
	{
		mName = name;
		mWriter = new BinaryWriter(mStream);
	}

	public static ES2Writer Create(string name)
	{
		return new ES2Writer(name);
	}

	public void Write<T>(T value)
	{
		write(typeof(T), value);
	}

	/// <summary>
	/// Writes the file, replacing any earlier one of that name (creating the folder if needed).
	/// The file is always written whole, so there is nothing for checkIfExists to check.
	/// </summary>
	public void Save(bool checkIfExists)
	{
		mWriter.Flush();
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllBytes(ES2.path(mName), mStream.ToArray());
	}

	public void Dispose()
	{
		mWriter.Dispose();
	}

	private void write(Type type, object value)
	{
		if (value != null && !type.IsValueType) {
			type = value.GetType();
		}
		if (type == typeof(int)) {
			tag(ES2.Kind.Int); mWriter.Write((int)value);
		} else if (type == typeof(float)) {
			tag(ES2.Kind.Float); mWriter.Write((float)value);
		} else if (type == typeof(bool)) {
			tag(ES2.Kind.Bool); mWriter.Write((bool)value);
		} else if (type == typeof(long)) {
			tag(ES2.Kind.Long); mWriter.Write((long)value);
		} else if (type == typeof(double)) {
			tag(ES2.Kind.Double); mWriter.Write((double)value);
		} else if (type == typeof(string)) {
			tag(ES2.Kind.String);
			mWriter.Write(value != null);
			if (value != null) {
				mWriter.Write((string)value);
			}
		} else if (type.IsEnum) {
			tag(ES2.Kind.Enum); mWriter.Write(Convert.ToInt64(value));
		} else if (ES2.isGeneric(type, typeof(List<>))) {
			IList list = (IList)value;
			tag(ES2.Kind.Count); mWriter.Write(list == null ? -1 : list.Count);
			if (list != null) {
				Type itemType = type.GetGenericArguments()[0];
				foreach (object item in list) {
					write(itemType, item);
				}
			}
		} else if (ES2.isGeneric(type, typeof(Dictionary<,>))) {
			IDictionary dictionary = (IDictionary)value;
			tag(ES2.Kind.Count); mWriter.Write(dictionary == null ? -1 : dictionary.Count);
			if (dictionary != null) {
				Type[] args = type.GetGenericArguments();
				foreach (DictionaryEntry pair in dictionary) {
					write(args[0], pair.Key);
					write(args[1], pair.Value);
				}
			}
		} else {
			if (value == null) {
				throw new ArgumentNullException("value", "ES2Writer: cannot write a null " + type.Name + " to " + mName);
			}
			foreach (FieldInfo field in ES2.fields(type)) {
				write(field.FieldType, field.GetValue(value));
			}
		}
	}

	private void tag(ES2.Kind kind)
	{
		mWriter.Write((byte)kind);
	}
}

public class ES2Reader : IDisposable
{
	private readonly string mName;
	private readonly BinaryReader mReader;

	private ES2Reader(string name)
	{
		mName = name;
		// A missing file throws here.
		mReader = new BinaryReader(new MemoryStream(File.ReadAllBytes(ES2.path(name))));
	}

	public static ES2Reader Create(string name)
	{
		return new ES2Reader(name);
	}

	public T Read<T>()
	{
		return (T)read(typeof(T));
	}

	public List<T> ReadList<T>()
	{
		return (List<T>)read(typeof(List<T>));
	}

	public Dictionary<K, V> ReadDictionary<K, V>()
	{
		return (Dictionary<K, V>)read(typeof(Dictionary<K, V>));
	}

	public void Dispose()
	{
		mReader.Dispose();
	}

	private object read(Type type)
	{
		if (type == typeof(int)) {
			expect(ES2.Kind.Int, type); return mReader.ReadInt32();
		} else if (type == typeof(float)) {
			expect(ES2.Kind.Float, type); return mReader.ReadSingle();
		} else if (type == typeof(bool)) {
			expect(ES2.Kind.Bool, type); return mReader.ReadBoolean();
		} else if (type == typeof(long)) {
			expect(ES2.Kind.Long, type); return mReader.ReadInt64();
		} else if (type == typeof(double)) {
			expect(ES2.Kind.Double, type); return mReader.ReadDouble();
		} else if (type == typeof(string)) {
			expect(ES2.Kind.String, type);
			return mReader.ReadBoolean() ? mReader.ReadString() : null;
		} else if (type.IsEnum) {
			expect(ES2.Kind.Enum, type); return Enum.ToObject(type, mReader.ReadInt64());
		} else if (ES2.isGeneric(type, typeof(List<>))) {
			expect(ES2.Kind.Count, type);
			int count = mReader.ReadInt32();
			if (count < 0) {
				return null;
			}
			IList list = (IList)Activator.CreateInstance(type);
			Type itemType = type.GetGenericArguments()[0];
			for (int i = 0; i < count; i++) {
				list.Add(read(itemType));
			}
			return list;
		} else if (ES2.isGeneric(type, typeof(Dictionary<,>))) {
			expect(ES2.Kind.Count, type);
			int count = mReader.ReadInt32();
			if (count < 0) {
				return null;
			}
			IDictionary dictionary = (IDictionary)Activator.CreateInstance(type);
			Type[] args = type.GetGenericArguments();
			for (int i = 0; i < count; i++) {
				object key = read(args[0]);
				dictionary[key] = read(args[1]);
			}
			return dictionary;
		} else {
			object value = Activator.CreateInstance(type);
			foreach (FieldInfo field in ES2.fields(type)) {
				field.SetValue(value, read(field.FieldType));
			}
			return value;
		}
	}

	private void expect(ES2.Kind kind, Type type)
	{
		if (mReader.BaseStream.Position >= mReader.BaseStream.Length) {
			throw new EndOfStreamException("ES2Reader: no more values in " + mName + " to read a " + type.Name);
		}
		ES2.Kind found = (ES2.Kind)mReader.ReadByte();
		if (found != kind) {
			throw new InvalidDataException("ES2Reader: " + mName + " holds a " + found + " where a " + type.Name + " is read");
		}
	}
}
