using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public static class EasySerializer
{
	public static void SerializeObjectToFile(object objectToSerialize, string filePath)
	{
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
			return new BinaryFormatter().Deserialize(stream);
		}
	}
}
