// Stand-in for the anti-cheat toolkit's obscured types: plain value wrappers (no obscuring), saved to JSON as plain values.
using System;
using Newtonsoft.Json;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [JsonConverter(typeof(ObscuredConverter))]
    public struct ObscuredBool
    {
        bool value;
        public static implicit operator ObscuredBool(bool v) { return new ObscuredBool { value = v }; }
        public static implicit operator bool(ObscuredBool o) { return o.value; }
        public override string ToString() { return value.ToString(); }
    }

    [JsonConverter(typeof(ObscuredConverter))]
    public struct ObscuredInt
    {
        int value;
        public static implicit operator ObscuredInt(int v) { return new ObscuredInt { value = v }; }
        public static implicit operator int(ObscuredInt o) { return o.value; }
        public static ObscuredInt operator ++(ObscuredInt o) { return o.value + 1; }
        public static ObscuredInt operator --(ObscuredInt o) { return o.value - 1; }
        public string ToString(string format) { return value.ToString(format); }
        public override string ToString() { return value.ToString(); }
    }

    [JsonConverter(typeof(ObscuredConverter))]
    public struct ObscuredLong
    {
        long value;
        public static implicit operator ObscuredLong(long v) { return new ObscuredLong { value = v }; }
        public static implicit operator long(ObscuredLong o) { return o.value; }
        public static ObscuredLong operator ++(ObscuredLong o) { return o.value + 1; }
        public static ObscuredLong operator --(ObscuredLong o) { return o.value - 1; }
        public string ToString(string format) { return value.ToString(format); }
        public override string ToString() { return value.ToString(); }
    }

    [JsonConverter(typeof(ObscuredConverter))]
    public struct ObscuredFloat
    {
        float value;
        public static implicit operator ObscuredFloat(float v) { return new ObscuredFloat { value = v }; }
        public static implicit operator float(ObscuredFloat o) { return o.value; }
        public static ObscuredFloat operator ++(ObscuredFloat o) { return o.value + 1; }
        public static ObscuredFloat operator --(ObscuredFloat o) { return o.value - 1; }
        public string ToString(string format) { return value.ToString(format); }
        public override string ToString() { return value.ToString(); }
    }

    [JsonConverter(typeof(ObscuredConverter))]
    public struct ObscuredDouble
    {
        double value;
        public static implicit operator ObscuredDouble(double v) { return new ObscuredDouble { value = v }; }
        public static implicit operator double(ObscuredDouble o) { return o.value; }
        public static ObscuredDouble operator ++(ObscuredDouble o) { return o.value + 1; }
        public static ObscuredDouble operator --(ObscuredDouble o) { return o.value - 1; }
        public string ToString(string format) { return value.ToString(format); }
        public override string ToString() { return value.ToString(); }
    }

    [JsonConverter(typeof(ObscuredConverter))]
    public struct ObscuredString
    {
        string value;
        public static implicit operator ObscuredString(string v) { return new ObscuredString { value = v }; }
        public static implicit operator string(ObscuredString o) { return o.value; }
        public override string ToString() { return value?.ToString(); }
    }

    // Writes an obscured value as its plain value and reads it back.
    public class ObscuredConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) { return objectType.Namespace == typeof(ObscuredConverter).Namespace; }

        static Type plainType(Type t) { return t.GetField("value", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).FieldType; }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(value.GetType().GetMethod("op_Implicit", new[] { value.GetType() }).Invoke(null, new[] { value }));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            Type t = Nullable.GetUnderlyingType(objectType) ?? objectType;
            if (reader.TokenType == JsonToken.Null && t != objectType)
                return null;
            Type plain = plainType(t);
            return t.GetMethod("op_Implicit", new[] { plain }).Invoke(null, new[] { serializer.Deserialize(reader, plain) });
        }
    }
}
