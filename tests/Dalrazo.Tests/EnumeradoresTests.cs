/*
 * These xUnit tests pin down how an enum member's text value is chosen and how text or another
 * enum is mapped back to a member. The throwing, Try and Type-based overloads are each covered,
 * along with the cases that fail.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Dalrazo.Utilidades;
using Xunit;

namespace Dalrazo.Tests;

/// <summary>
/// Color puts each combination of EnumMember and XmlEnum on one member, with and without a Value.
/// </summary>
public enum Color
{
    [EnumMember(Value = "R")] Rojo,
    [XmlEnum("V")] Verde,
    [EnumMember(Value = "A")] [XmlEnum("azul")] Azul,
    [EnumMember] Negro,
    [EnumMember] [XmlEnum("B")] Blanco
}

/// <summary>
/// Colour matches Color on "R" and "V" under the opposite attributes and on the name Negro, but has
/// nothing for Azul.
/// </summary>
public enum Colour
{
    [XmlEnum("R")] Red,
    [EnumMember(Value = "V")] Green,
    Negro
}

public class EnumeradoresTests
{
    [Fact]
    public void ValorEnum_EnumMemberLuegoXmlEnumLuegoNombre()
    {
        Assert.Equal("R", Color.Rojo.ValorEnum());
        Assert.Equal("V", Color.Verde.ValorEnum());
        // When both attributes are present, the EnumMember value wins over the XmlEnum one.
        Assert.Equal("A", Color.Azul.ValorEnum());
        // An EnumMember without a Value gives no text, so the member name is used.
        Assert.Equal("Negro", Color.Negro.ValorEnum());
        // The empty EnumMember is skipped here because an XmlEnum value follows it.
        Assert.Equal("B", Color.Blanco.ValorEnum());
    }

    [Fact]
    public void MapeaEnum_DesdeTexto()
    {
        Assert.Equal(Color.Verde, "V".MapeaEnum<Color>());
        Assert.True("A".IntentaMapearEnum(out Color resultado));
        Assert.Equal(Color.Azul, resultado);
        Assert.Equal(Color.Rojo, "R".MapeaEnum(typeof(Color)));
        Assert.True("Negro".IntentaMapearEnum(typeof(Color), out var objeto));
        Assert.Equal(Color.Negro, objeto);
    }

    [Fact]
    public void MapeaEnum_DesdeTextoDesconocidoOTipoInvalido()
    {
        Assert.Throws<ArgumentException>(() => "X".MapeaEnum<Color>());
        Assert.False("X".IntentaMapearEnum(out Color resultado));
        // A failed Try call leaves default(Color), which is Rojo because it is the first member.
        Assert.Equal(default, resultado);
        // A null or non-enum type yields false and a null result instead of an exception.
        Assert.False("R".IntentaMapearEnum(null!, out var objeto));
        Assert.Null(objeto);
        Assert.False("R".IntentaMapearEnum(typeof(string), out objeto));
        Assert.Null(objeto);
    }

    [Fact]
    public void MapeaEnum_DeOtroEnum()
    {
        Assert.Equal(Colour.Red, Color.Rojo.MapeaEnum<Colour>());
        Assert.True(Color.Verde.IntentaMapearEnum(out Colour? resultado));
        Assert.Equal(Colour.Green, resultado);
        Assert.Equal(Colour.Negro, Color.Negro.MapeaNullableEnum<Colour>());
        Assert.Null(((Enum?)null).MapeaNullableEnum<Colour>());
        Assert.Equal(Colour.Red, Color.Rojo.MapeaEnum(typeof(Colour)));
        Assert.True(Color.Negro.IntentaMapearEnum(typeof(Colour), out var objeto));
        Assert.Equal(Colour.Negro, objeto);
    }

    [Fact]
    public void MapeaEnum_DeOtroEnumSinEquivalente()
    {
        // Neither "A", "azul" nor the name Azul matches any Colour member, so the mapping fails.
        Assert.False(Color.Azul.IntentaMapearEnum(out Colour? resultado));
        Assert.Null(resultado);
        Assert.False(Color.Azul.IntentaMapearEnum(typeof(Colour), out var objeto));
        Assert.Null(objeto);
    }
}
