/*
 * Serializes a record of plain and nullable DateOnly and TimeOnly members with every converter
 * from CustomNewtonsoftJsonConverterRegistry, pins the exact JSON text written, and checks that
 * the text reads back to an equal record.
 */
using MemberManager.Common.JsonConverters;
using Newtonsoft.Json;

namespace MemberManager.Tests.Common;

/// <summary>
/// The DateOnly and TimeOnly Newtonsoft converters, registered as CustomNewtonsoftJsonConverterRegistry gives them.
/// </summary>
public class JsonConverterTests
{
    private static readonly JsonSerializerSettings Settings = new() { Converters = CustomNewtonsoftJsonConverterRegistry.AllConverters };

    public sealed record Shift
    {
        public DateOnly Day { get; init; }

        public DateOnly? Until { get; init; }

        public TimeOnly Start { get; init; }

        public TimeOnly? End { get; init; }
    }

    /// <summary>
    /// The first case shows fractional seconds written only as far as needed (250 ms gives .25,
    /// while whole seconds get no fraction); the second shows unset nullable members written as
    /// JSON null.
    /// </summary>
    public static TheoryData<Shift, string> Shifts => new()
    {
        {
            new Shift { Day = new DateOnly(2024, 3, 9), Until = new DateOnly(2024, 12, 31), Start = new TimeOnly(9, 30), End = new TimeOnly(17, 15, 30, 250) },
            """{"Day":"2024-03-09","Until":"2024-12-31","Start":"09:30:00","End":"17:15:30.25"}"""
        },
        {
            new Shift { Day = new DateOnly(2024, 3, 9), Start = new TimeOnly(7, 0) },
            """{"Day":"2024-03-09","Until":null,"Start":"07:00:00","End":null}"""
        },
    };

    [Theory]
    [MemberData(nameof(Shifts))]
    public void DatesAndTimesRoundTripInTheirFixedFormats(Shift shift, string expectedJson)
    {
        string json = JsonConvert.SerializeObject(shift, Settings);

        Assert.Equal(expectedJson, json);
        // Record equality compares all four members, so any value changed on the way back fails
        // this assertion.
        Assert.Equal(shift, JsonConvert.DeserializeObject<Shift>(json, Settings));
    }

    [Fact]
    public void BlankNullableValuesReadAsNull()
    {
        // An empty string and a whitespace-only string for nullable members must read as null
        // rather than fail to parse.
        var shift = JsonConvert.DeserializeObject<Shift>("""{"Day":"2024-03-09","Until":"","Start":"07:00:00","End":" "}""", Settings)!;

        Assert.Null(shift.Until);
        Assert.Null(shift.End);
    }
}
