using System;

namespace Dalrazo.Utilidades
{
    /// <summary>
    /// Collección de métodos extensión para reemplazar cadenas
    /// que no están disponibles en la versión actual
    /// </summary>
    public static class ReemplazoDeCandenas
    {
        /// <summary>
        /// Reemplaza la última coincidencia de una cadena en la cadena <paramref name="p_origen"/>
        /// </summary>
        /// <example>"CADENACADENA".ReemplazaUltima("CADENA", "PEPINO") = "CADENAPEPINO"</example>
        public static string ReemplazaUltima(this string p_origen, string p_busqueda, string p_reemplazo)
        {
            // An ordinal search, so the match is exactly p_busqueda.Length characters long.
            var ultimo = p_origen.LastIndexOf(p_busqueda, StringComparison.Ordinal);
            
            // Remove and Insert at the same index keep the surrounding text. "abab", "ab", "X"
            // gives "abX".
            return ultimo == -1
                ? p_origen
                : p_origen.Remove(ultimo, p_busqueda.Length).Insert(ultimo, p_reemplazo);
        }
    }

    
}
