using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrazo.Utilidades
{
    /// <summary>
    /// Métodos de interpolación de cadenas no definidos 
    /// en el string.Format()
    /// </summary>
    public static class InterpolacionDeCadenas
    {
        /// <summary>
        /// Toma una cadena de texto con llaves {} y reemplaza los nombres 
        /// que están dentro de las llaves con los valores de las
        /// propiedades del mismo nombre del objeto P_VALORES. 
        /// </summary>
        /// <param name="p_cadena">La cadena a reemplazar</param>
        /// <param name="p_valores">Anonymous object que define las diferentes propiedades y valores con los que se desea hacer el reemplazo</param>
        /// <returns>La cadena con los reemplazos realizados</returns>
        public static string Interpola(this string p_cadena, object p_valores)
        {
            // GetProperties includes static properties. An indexer among them makes GetValue
            // throw.
            var propiedades = p_valores.GetType().GetProperties();
            
            return p_cadena.Interpola(
                    propiedades.Select(p => (p.Name, p.GetValue(p_valores)))
                    );
        }
        
        /// <summary>
        /// Toma una cadena de texto con llaves {} y reemplaza los nombres 
        /// que están dentro de las llaves con los valores
        /// indicados en P_VALORES
        /// </summary>
        /// <param name="p_cadena">La cadena a reemplazar</param>
        /// <param name="p_valores">Los nombres y valores con los que se desea hacer el reemplazo</param>
        /// <returns>La cadena con los reemplazos realizados</returns>
        public static string Interpola(this string p_cadena, IEnumerable<(string Nombre, object? Valor)> p_valores)
        {
            return p_valores.Interpola(p_cadena);
        }
        
        /// <summary>
        /// Reemplaza los nombres entre llaves {} declarados 
        /// en P_CADENA con los valores indicados en P_VALORES
        /// </summary>
        /// <param name="p_valores">Los valores por los que se reemplazará la cadena</param>
        /// <param name="p_cadena">La cadena a reemplazar</param>
        /// <returns>La cadena con los reemplazos realizados</returns>
        public static string Interpola(this IEnumerable<(string Nombre, object? Valor)> p_valores, string p_cadena)
        {
            // Pairs are applied in order, and each works on the previous result. A value holding a
            // later placeholder is also replaced: ("a", "{b}"), ("b", "1") turns "{a}" into "1".
            // Names match ignoring case. A null value becomes an empty string. Unknown
            // placeholders stay as written.
            return p_valores.Aggregate(p_cadena, (p_resultado, p_propiedad) 
                => p_resultado.Replace("{" + p_propiedad.Nombre + "}", $"{p_propiedad.Valor}", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Toma dos cadenas de texto con llaves {} y reemplaza los nombres 
        /// que están dentro de las llaves con los valores de las
        /// propiedades del mismo nombre del objeto P_VALORES. 
        /// </summary>
        /// <param name="p_cadena1">La cadena a reemplazar</param>
        /// <param name="p_cadena2">La cadena a reemplazar</param>
        /// <param name="p_valores">Anonymous object que define las diferentes propiedades y valores con los que se desea hacer el reemplazo</param>
        /// <returns>La cadena con los reemplazos realizados</returns>
        public static (string Cadena1, string Cadena2) Interpola(
            this object p_valores, 
            string p_cadena1, 
            string p_cadena2)
        {
            var propiedades = p_valores.GetType().GetProperties();

            // The projection is lazy. Property getters run each time the sequence is enumerated.
            return propiedades
                .Select(p_propiedad => (p_propiedad.Name, p_propiedad.GetValue(p_valores)))
                .Interpola(p_cadena1, p_cadena2);
        }
        
        /// <summary>
        /// Toma dos cadenas de texto con llaves {} y reemplaza los nombres 
        /// que están dentro de las llaves con los valores
        /// indicados en P_VALORES
        /// </summary>
        /// <param name="p_cadena1">La cadena a reemplazar</param>
        /// <param name="p_cadena2">La cadena a reemplazar</param>
        /// <param name="p_valores">Los nombres y valores con los que se desea hacer el reemplazo</param>
        /// <returns>La cadena con los reemplazos realizados</returns>
        public static (string Cadena1, string Cadena2) Interpola(
            this IEnumerable<(string Nombre, object? Valor)> p_valores,
            string p_cadena1,
            string p_cadena2)
        {
            // Same rules as the single-string Interpola: ordered, chained and case-insensitive.
            string Interpola(string p_cadena)
            {
                return p_valores.Aggregate(p_cadena, (p_resultado, p_elemento) 
                    => p_resultado.Replace("{" + p_elemento.Nombre + "}", $"{p_elemento.Valor}", StringComparison.OrdinalIgnoreCase));
            }

            // p_valores is enumerated once per string, so a lazy source is evaluated twice.
            return (Interpola(p_cadena1), Interpola(p_cadena2));
        }
    }
}
