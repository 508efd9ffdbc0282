using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Dalrazo.Utilidades
{
    public static class Enumeradores
    {
        /// <summary>
        /// Obtiene el valor asociado a un valor de un 
        /// enumerador
        /// </summary>
        /// <param name="p_valor">El valor del enumerador</param>
        public static string ValorEnum(this Enum p_valor)
        {
            var type = p_valor.GetType();
            var name = Enum.GetName(p_valor.GetType(), p_valor);

            // The value must match a declared constant. Otherwise name is null, and GetMember
            // throws ArgumentNullException, which is a kind of ArgumentException.
            var memInfo = type.GetMember(name!)[0];
        
            // Concat keeps order, so an EnumMember value wins over an XmlEnum name. With
            // [EnumMember(Value = "a")] and [XmlEnum("b")] this returns "a". An EnumMember without
            // Value yields null, which is skipped, so the XmlEnum name or else the declared name
            // is returned.
            var attrs =
                memInfo.GetCustomAttributes(typeof(EnumMemberAttribute), false).Cast<EnumMemberAttribute>()
                    .Select(p_enumMember => p_enumMember.Value!)
                    .Concat(memInfo
                        .GetCustomAttributes(typeof(XmlEnumAttribute), false).Cast<XmlEnumAttribute>()
                        .Select(p_xmlEnum => p_xmlEnum.Name!));

            // With neither attribute present, the declared member name is the serialized value.
            return attrs.FirstOrDefault(p_atributo => p_atributo != null) ?? name!;
        }

        /// <summary>
        /// Intenta mapear un valor de propiedad en un enumerador 
        /// de un tipo determinado. Si el valor corresponde a 
        /// un valor definido en el enumerador, el método retorna
        /// TRUE y el parámetro p_resultado tendrá en valor 
        /// mapeado. Si no es posible mapear, retorna FALSE y 
        /// el valor de p_resultado será default(T)
        /// </summary>
        /// <param name="p_valor">Valor a mapear por el enumerador</param>
        /// <param name="p_resultado">Parámetro de salida con el valor del enumerador mapeado</param>
        /// <typeparam name="T">Tipo del enum sobre el cual mapear</typeparam>
        /// <returns>TRUE si mapeó en el enumerador, FALSE en caso contrario</returns>
        public static bool IntentaMapearEnum<T>(this string p_valor, out T p_resultado) 
            where T : struct, Enum
        {
            // Only ArgumentException is caught. A null or unknown p_valor ends in the throw of
            // MapeaEnum<T>, so it returns false.
            try
            {
                p_resultado = MapeaEnum<T>(p_valor);
                return true;
            }
            catch (ArgumentException)
            {
                p_resultado = default(T);
                return false;
            }
        }

        /// <summary>
        /// Intenta mapear un valor de propiedad en un enumerador 
        /// de un tipo determinado. Si el valor corresponde a 
        /// un valor definido en el enumerador, el método retorna
        /// TRUE y el parámetro p_resultado tendrá en valor 
        /// mapeado. Si no es posible mapear, retorna FALSE y 
        /// el valor de p_resultado será NULL.
        /// Esta variante de Intenta Mapear puede ser utilizada
        /// cuando el tipo del enumerador es sólo conocido en
        /// run-time.
        /// </summary>
        /// <param name="p_valor">Valor a mapear por el enumerador</param>
        /// <param name="p_tipo">Tipo del enumerador sobre el que se está mapeando</param>
        /// <param name="p_resultado">Parámetro de salida con el valor del enumerador mapeado</param>
        /// <returns>TRUE si mapeó en el enumerador, FALSE en caso contrario. Si el tipo del parámetro 
        /// P_TIPO no está instanciado, devuelve FALSE</returns>
        public static bool IntentaMapearEnum(this string p_valor, Type p_tipo,
            [NotNullWhen(returnValue: true)] out object? p_resultado)
        {
            // A null p_tipo or a non-enum type makes Enum.GetValues throw an ArgumentException
            // subtype, which returns false here.
            try
            {
                p_resultado = MapeaEnum(p_valor, p_tipo);
                return true;
            }
            catch (ArgumentException)
            {
                p_resultado = null;
                return false;
            }
        }

        /// <summary>
        /// Mapea un valor de propiedad en un enumerador de
        /// un tipo determinado y lanza una excepción si no 
        /// puede realizarlo. Si quiere realizar un mapeo
        /// sin que arroje una excepción, considere usar
        /// el método IntentaMapearEnum.
        /// </summary>
        /// <param name="p_valor">El valor de la propiedad a mapear</param>
        /// <typeparam name="T">El tipo enum a usar</typeparam>
        /// <exception cref="ArgumentException">Se lanza si el valor de P_VALOR no corresponde a un valor válido del enum T</exception>
        /// <returns>El enum mapeado</returns>
        public static T MapeaEnum<T>(this string p_valor) where T : struct, Enum
        {
            // A linear scan with an ordinal, case-sensitive match on the serialized value. If two
            // members share a serialized value, the first in GetValues order wins.
            foreach (T valorEnum in Enum.GetValues(typeof(T)))
            {
                if (valorEnum.ValorEnum() == p_valor)
                {
                    return valorEnum;
                }
            }
            
            throw new ArgumentException($"El enumerador {typeof(T).Name} no contiene un valor válido para {p_valor}");
        }

        /// <summary>
        /// Mapea un valor de propiedad en un enumerador de
        /// un tipo determinado. Esta variante de MapeaEnum es 
        /// útil cuando El tipo de P_TIPO sólo se conoce en 
        /// run-time
        /// </summary>
        /// <param name="p_valor">El valor de la propiedad a mapear</param>
        /// <param name="p_tipo">El tipo enum a usar</param>
        /// <exception cref="ArgumentException">Se lanza si el valor de P_VALOR no corresponde a un valor válido del enum P_TIPO</exception>
        /// <returns>El enum mapeado</returns>
        public static object MapeaEnum(this string p_valor, Type p_tipo)
        {
            // The returned object is a boxed value of p_tipo, not of the caller's static type.
            foreach (var valorEnum in Enum.GetValues(p_tipo).Cast<Enum>())
            {
                if (valorEnum.ValorEnum() == p_valor)
                {
                    return valorEnum;
                }
            }
            
            throw new ArgumentException($"El enumerador {p_tipo.Name} no contiene un valor válido para {p_valor}");
        }

        /// <summary>
        /// Intenta mapear un valor de un enumerador en 
        /// otro enumerador del tipo indicado. Si 
        /// tiene éxito, devuelve TRUE y el valor
        /// mapeado en P_RESULTADO
        /// </summary>
        /// <param name="p_valor">El valor a mapear</param>
        /// <param name="p_resultado">El resultado de haber mapeado</param>
        /// <typeparam name="T">El tipo en el que se mapeará el enum</typeparam>
        public static bool IntentaMapearEnum<T>(this Enum p_valor, [NotNullWhen(returnValue: true)] out T? p_resultado)
            where T : struct, Enum
        {
            try
            {
                // The mapping goes through the serialized value, not the numeric one. A.X
                // serialized as "x" maps to the member of T also serialized as "x". A p_valor with
                // no named constant also fails inside this try and returns false.
                p_resultado = MapeaEnum<T>(p_valor);
                return true;
            }
            catch (ArgumentException)
            {
                // For a nullable struct this is null.
                p_resultado = default(T?);
                return false;
            }
        }

        /// <summary>
        /// Mapea un enum en otro enum
        /// </summary>
        /// <param name="p_valor">El valor del enum a mapear</param>
        /// <typeparam name="T">El tipo en el que se mapeará</typeparam>
        /// <returns>El valor mapeado</returns>
        public static T MapeaEnum<T>(this Enum p_valor) 
            where T : struct, Enum
        {
            // Exceptions from ValorEnum, such as an undefined p_valor, reach the caller.
            return MapeaEnum<T>(p_valor.ValorEnum());
        }

        /// <summary>
        /// Mapea un valor de Enum a otro tipo de Enum, devolviendo
        /// NULL si el valor es NULL
        /// </summary>
        /// <param name="p_valor">El valor del Enum a mapear</param>
        /// <typeparam name="T">El tipo a mapear</typeparam>
        /// <returns>El valor del Enum mapeado</returns>
        public static T? MapeaNullableEnum<T>(this Enum? p_valor) 
            where T : struct, Enum
        {
            // Only a null p_valor gives null. A non-null value that cannot be mapped still throws.
            return p_valor == null
                ? null
                : MapeaEnum<T>(p_valor.ValorEnum());
        }

        /// <summary>
        /// Variante de IntentaMapearEnum donde P_TIPO sólo 
        /// se conoce en tiempo de ejecución
        /// </summary>
        /// <param name="p_valor">El valor a mapear</param>
        /// <param name="p_tipo">El tipo sobre el que se desea mapear</param>
        /// <param name="p_resultado">El resultado del mapeo</param>
        /// <returns>TRUE si se pudo mapear, FALSE en caso contrario</returns>
        public static bool IntentaMapearEnum(this Enum p_valor, Type p_tipo, 
            [NotNullWhen(returnValue: true)] out object? p_resultado)
        {
            try
            {
                // As in the generic variant, failures inside ValorEnum are caught too, because
                // they are ArgumentException subtypes.
                p_resultado = MapeaEnum(p_valor, p_tipo);
                return true;
            }
            catch (ArgumentException)
            {
                p_resultado = null;
                return false;
            }
        }

        /// <summary>
        /// Variante de MapeaEnum donde P_TIPO sólo se 
        /// conoce en run-time
        /// </summary>
        /// <param name="p_valor">El valor a mapear</param>
        /// <param name="p_tipo">El tipo sobre el que se desea mapear</param>
        /// <returns>El valor mapeado</returns>
        public static object MapeaEnum(this Enum p_valor, Type p_tipo)
        {
            return MapeaEnum(p_valor.ValorEnum(), p_tipo);
        }
    }
}
