/*
 * Reads and writes doubles as plain JSON numbers, accepting null as 0 and rejecting tokens that
 * are not numbers.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.Json
{
	internal class DoubleConverter : JsonConverter<double>
	{
		public override void Write(Utf8JsonWriter writer, double value, JsonSerializerOptions options)
		{
			writer.WriteNumberValue(value);
		}

		public override double Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
		{
			double number;
			switch (reader.TokenType)
			{
				case JsonTokenType.Number:
					if (!reader.TryGetDouble(out var value))
					{
						throw new JsonException("The JSON value could not be converted to a number.");
					}
					number = value;
					break;
				// A JSON null becomes 0 instead of an error.
				case JsonTokenType.Null:
					number = default;
					break;
				default:
					throw new JsonException("The JSON value could not be converted to a number.");
			}

			// Guards against an infinite parse result, so only finite numbers are returned.
			if (number == double.NegativeInfinity || number == double.PositiveInfinity)
				throw new JsonException("The JSON value was out of range for a number.");

			return number;
		}
	}
}
