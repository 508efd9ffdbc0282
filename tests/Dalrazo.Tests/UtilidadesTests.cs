/*
 * These tests check the string helpers for email checks, placeholder interpolation, last-match
 * replacement and Oracle-style LIKE matching. They also check that Trazar writes an exception
 * chain through Trace.
 */
using System;
using System.Diagnostics;
using System.IO;
using Dalrazo.Utilidades;
using Xunit;

namespace Dalrazo.Tests;

public class UtilidadesTests
{
    [Fact]
    public void EsEmailValido_FalsoSinExcepcion()
    {
        Assert.True("ana@dominio.com".EsEmailValido());
        Assert.False("ana.dominio.com".EsEmailValido());
        Assert.False("".EsEmailValido());
        // Null input returns false without throwing.
        Assert.False(((string)null!).EsEmailValido());
    }

    [Fact]
    public void Trazar_EscribeLaCadenaDesdeLaExterna()
    {
        var escritor = new StringWriter();
        var oyente = new TextWriterTraceListener(escritor);
        Trace.Listeners.Add(oyente);
        try
        {
            new Exception("externa", new InvalidOperationException("interna")).Trazar();
        }
        finally
        {
            // Removing the listener in finally stops it from capturing output from other tests,
            // even if Trazar throws.
            Trace.Listeners.Remove(oyente);
        }

        var traza = escritor.ToString();
        // This range check passes only if the outer message is found first. A missing outer
        // message gives -1, so it fails too.
        Assert.InRange(traza.IndexOf("MENSAJE: externa"), 0, traza.IndexOf("MENSAJE: interna") - 1);
    }

    [Fact]
    public void Interpola_DesdeObjetoYPares()
    {
        // Placeholders match property names regardless of case.
        Assert.Equal("Hola Ana, 3", "Hola {NOMBRE}, {edad}".Interpola(new { Nombre = "Ana", Edad = 3 }));
        // A null value is written as empty text, and the unmatched {c} is left as it is.
        Assert.Equal("a= {c}", "a={b} {c}".Interpola(new (string, object?)[] { ("b", null) }));
        Assert.Equal(("1", "x2"), new { A = 1, B = 2 }.Interpola("{a}", "x{B}"));
        Assert.Equal(("1", "2"), new (string, object?)[] { ("a", 1), ("b", 2) }.Interpola("{a}", "{b}"));
    }

    [Fact]
    public void ReemplazaUltima_SoloLaUltima()
    {
        Assert.Equal("CADENAPEPINO", "CADENACADENA".ReemplazaUltima("CADENA", "PEPINO"));
        Assert.Equal("abc", "abc".ReemplazaUltima("x", "y"));
        // The soft hyphen is not skipped, so "ab" is not found and nothing changes.
        Assert.Equal("a\u00ADb", "a\u00ADb".ReemplazaUltima("ab", "X"));
    }

    [Fact]
    public void OracleLike_Comodines()
    {
        // Matching ignores case. The _ wildcard takes exactly one character and % takes any run of
        // characters.
        Assert.True("ABCD".OracleLike("a_c%"));
        Assert.False("abc".OracleLike("a_"));
        Assert.True("abab".OracleLike("%b"));
        Assert.True("aab".OracleLike("%a_"));
        // The % must take "ab" so that b_ can match "bb", which needs backtracking.
        Assert.True("abbb".OracleLike("%b_"));
        Assert.False(((string)null!).OracleLike("%"));
        Assert.False("a".OracleLike("a\u00AD"));
    }

    [Fact]
    public void OracleLike_Escape()
    {
        Assert.True("a_b".OracleLike("a\\_b"));
        Assert.False("axb".OracleLike("a\\_b"));
        Assert.True("100%".OracleLike("%\\%"));
        // The escaped % must be a literal last character, and "5\" ends in a backslash.
        Assert.False("5\\".OracleLike("%\\%"));
        Assert.True("xa%ya%".OracleLike("%a\\%"));
    }
}
