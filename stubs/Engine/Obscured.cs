// Stand-in for the anti-cheat toolkit's obscured types: plain value wrappers (no obscuring), saved to JSON as plain values.
using System;
using Newtonsoft.Json;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredBool
    {
        bool value;
        public static implicit operator ObscuredBool(bool v) { return new ObscuredBool { value = v }; }
        public static implicit operator bool(ObscuredBool o) { return o.value; }
    }

    [JsonConverter(typeof(ObscuredDoubleConverter))]
    public struct ObscuredDouble
    {
        double value;
        public static implicit operator ObscuredDouble(double v) { return new ObscuredDouble { value = v }; }
        public static implicit operator double(ObscuredDouble o) { return o.value; }
        public string ToString(string format) { return value.ToString(format); }
    }

    // Writes an ObscuredDouble as its plain value and reads it back.
    class ObscuredDoubleConverter : JsonConverter<ObscuredDouble>
    {
        public override void WriteJson(JsonWriter writer, ObscuredDouble value, JsonSerializer serializer) { writer.WriteValue((double)value); }

        public override ObscuredDouble ReadJson(JsonReader reader, Type objectType, ObscuredDouble existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            return serializer.Deserialize<double>(reader);
        }
    }
}
