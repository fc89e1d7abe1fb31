// Plain stand-in for the Unity 4.6 engine: AndroidJavaClass/AndroidJavaObject, knowing only java/util/Locale on a device set to English.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			if (methodName != "getDisplayLanguage")
				throw new NotSupportedException("java/util/Locale." + methodName);
			// Always English in this stub, where Unity returns the display language of the
			// device's locale from Java.
			return (ReturnType)(object)"English";
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
			if (className != "java/util/Locale")
				throw new NotSupportedException(className);
		}

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			if (methodName != "getDefault")
				throw new NotSupportedException("java/util/Locale." + methodName);
			return (ReturnType)(object)new AndroidJavaObject();
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			if (fieldName != "US")
				throw new NotSupportedException("java/util/Locale." + fieldName);
			return (FieldType)(object)new AndroidJavaObject();
		}
	}
}
