/*
 * Runs each Dalrazo text, file-name, email and enum helper once on sample input and prints the
 * result. It then sends trace output to the console and traces an exception that wraps another.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Dalrazo.Textos;
using Dalrazo.Utilidades;

Console.WriteLine(Archivos.EliminaCaracteresInvalidos("informe/2026\0.txt"));
Console.WriteLine(Archivos.ReemplazaCaracteresInvalidos("_", "informe/2026.txt"));
Console.WriteLine("ana@dominio.com".EsEmailValido());
Console.WriteLine(Estado.Activo.ValorEnum());
Console.WriteLine("I".MapeaEnum<Estado>());
Console.WriteLine(Estado.Activo.MapeaEnum<Status>());
Console.WriteLine("Hola {nombre}, tienes {edad} años".Interpola(new { Nombre = "Ana", Edad = 30 }));
Console.WriteLine("uno, dos, uno".ReemplazaUltima("uno", "tres"));
Console.WriteLine("Dalrazo".OracleLike("d_l%"));

// The listener is added before Trazar runs so the trace written for the nested exception shows on
// the console.
Trace.Listeners.Add(new ConsoleTraceListener());
new InvalidOperationException("externa", new Exception("interna")).Trazar();

/// <summary>
/// Estado and Status share the values "A" and "I" under different attributes, so Estado.Activo maps
/// to Status.Active.
/// </summary>
enum Estado
{
    [EnumMember(Value = "A")] Activo,
    [XmlEnum("I")] Inactivo
}

enum Status
{
    [XmlEnum("A")] Active,
    [XmlEnum("I")] Inactive
}
