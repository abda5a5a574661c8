// Stand-in for the Unity engine (not Unity itself): JsonUtility, handed on to Newtonsoft.Json.
// Fields only (public or [SerializeField]); a UnityEngine.Object field is written as its instance
// id and read back as the live object; lists are replaced.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
	public interface ISerializationCallbackReceiver
	{
		void OnBeforeSerialize();
		void OnAfterDeserialize();
	}

	public static class JsonUtility
	{
		static JsonSerializerSettings Settings(bool pretty) => new JsonSerializerSettings
		{
			ContractResolver = new FieldResolver(),
			ObjectCreationHandling = ObjectCreationHandling.Replace,
			Formatting = pretty ? Formatting.Indented : Formatting.None,
		};

		public static string ToJson(object obj, bool prettyPrint = false)
		{
			(obj as ISerializationCallbackReceiver)?.OnBeforeSerialize();
			return JsonConvert.SerializeObject(obj, Settings(prettyPrint));
		}

		public static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			JsonConvert.PopulateObject(json, objectToOverwrite, Settings(false));
			(objectToOverwrite as ISerializationCallbackReceiver)?.OnAfterDeserialize();
		}

		class FieldResolver : DefaultContractResolver
		{
			protected override List<MemberInfo> GetSerializableMembers(Type type)
			{
				var fields = new List<MemberInfo>();
				// In this stub a field of any class type is written with its fields, whatever that
				// class's attributes; Unity writes a field of a plain class type only when that
				// class is marked [Serializable].
				for (var t = type; t != null && !(t.Assembly == typeof(Object).Assembly && typeof(Object).IsAssignableFrom(t)); t = t.BaseType)
					fields.InsertRange(0, t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute))));
				return fields;
			}

			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
			{
				var property = base.CreateProperty(member, memberSerialization);
				property.Readable = property.Writable = true;
				if (typeof(Object).IsAssignableFrom(property.PropertyType))
					property.Converter = new Reference();
				return property;
			}
		}

		class Reference : JsonConverter
		{
			public override bool CanConvert(Type objectType) => true;

			public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) =>
				new JObject { ["instanceID"] = (value as Object)?.GetInstanceID() ?? 0 }.WriteTo(writer);

			public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
			{
				if (reader.TokenType == JsonToken.Null)
					return null;
				Object.live.TryGetValue((int)JObject.Load(reader)["instanceID"], out var found);
				return found;
			}
		}
	}
}
