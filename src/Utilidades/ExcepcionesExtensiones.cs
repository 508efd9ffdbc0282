using System;
using System.Diagnostics;

namespace Dalrazo.Utilidades;

public static class ExcepcionesExtensiones
{
    /// <summary>
    /// Writes the whole InnerException chain, outermost first, as one Trace entry.
    /// </summary>
    public static void Trazar(this Exception p_excepcion)
    {
        var traza = ">>> EXCEPCION\n>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>";

        // Only InnerException is followed, so an AggregateException lists one inner.
        for (var i = p_excepcion; i != null; i = i.InnerException)
        {
            traza += "\n    TIPO: " + i.GetType().Name
                     + "\n    MENSAJE: " + i.Message
                     + "\n    STACKTRACE: " + i.StackTrace
                     + "\n>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>";
        }

        Trace.WriteLine(traza);
    }
}
