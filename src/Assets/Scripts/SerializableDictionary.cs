using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

/// <summary>
/// The protected constructor taking SerializationInfo lets the serializer rebuild this Dictionary
/// subclass.
/// </summary>
[Serializable]
public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
{
	public SerializableDictionary()
	{
	}

	protected SerializableDictionary(SerializationInfo info, StreamingContext context) : base(info, context)
	{
	}
}
