/*
 * Writes an exception and its inner exceptions, outermost first, to Trace as one block with type,
 * message and stack trace.
 */
using System;
using System.Diagnostics;

namespace Dalrazo.Utilidades;

public static class ExcepcionesExtensiones
{
    public static void Trazar(this Exception p_excepcion)
    {
        var traza = ">>> EXCEPCION\n>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>";

        // Follows InnerException until null, so a chain of three adds three sections.
        for (var excepcion = p_excepcion; excepcion != null; excepcion = excepcion.InnerException)
        {
            traza += "\n    TIPO: " + excepcion.GetType().Name
                     + "\n    MENSAJE: " + excepcion.Message
                     + "\n    STACKTRACE: " + excepcion.StackTrace
                     + "\n>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>";
        }

        Trace.WriteLine(traza);
    }
}
