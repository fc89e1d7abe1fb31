using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Writes and reads whole objects as binary files. Reads go through SaveBinder.
/// </summary>
public static class EasySerializer
{
	public static void SerializeObjectToFile(object objectToSerialize, string filePath)
	{
		// Creates the folder first so File.Create cannot fail on a missing directory. An existing
		// file is overwritten.
		Directory.CreateDirectory(Path.GetDirectoryName(filePath));
		using (FileStream stream = File.Create(filePath))
		{
			new BinaryFormatter().Serialize(stream, objectToSerialize);
		}
	}

	public static object DeserializeObjectFromFile(string filePath)
	{
		using (FileStream stream = File.OpenRead(filePath))
		{
			BinaryFormatter formatter = new BinaryFormatter();
			formatter.Binder = new SaveBinder();
			return formatter.Deserialize(stream);
		}
	}

	// A save is read back only as what the game writes: its dictionaries and enums, the plain values and lists they hold.
	class SaveBinder : SerializationBinder
	{
		static readonly string[] collections = { "System.Collections.Generic.List`1", "System.Collections.Generic.KeyValuePair`2",
			"System.Collections.Generic.EnumEqualityComparer`1", "System.Collections.Generic.GenericEqualityComparer`1" };

		public override Type BindToType(string assemblyName, string typeName)
		{
			// A type that cannot be resolved comes back null and is refused the same way as a
			// disallowed one.
			Type type = Type.GetType(typeName + ", " + assemblyName);
			if (type == null || !Allowed(type))
			{
				throw new SerializationException("A save holds a type the game does not write: " + typeName);
			}
			return type;
		}

		static bool Allowed(Type type)
		{
			if (type.IsArray)
			{
				return Allowed(type.GetElementType());
			}
			if (type.IsGenericType)
			{
				foreach (Type argument in type.GetGenericArguments())
				{
					if (!Allowed(argument)) return false;
				}
				// Type arguments are checked before the open definition. So List of int passes,
				// but a list of a game class fails.
				type = type.GetGenericTypeDefinition();
			}
			if (type.Assembly == typeof(object).Assembly)
			{
				return type.IsPrimitive || type == typeof(string) || type == typeof(object) || Array.IndexOf(collections, type.FullName) >= 0;
			}
			return type.Assembly == typeof(EasySerializer).Assembly && (type.IsEnum || type == typeof(SerializableDictionary<,>));
		}
	}
}
