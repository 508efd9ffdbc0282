using System;

namespace Dalrazo.Utilidades
{
    /// <summary>
    /// Funcionalidades extra que emulan el comportamiento de Oracle
    /// </summary>
    public static class UtilidadesOracle
    {
        /// <summary>
        /// Método que Valida si en Oracle A LIKE B. Utiliza una combinación de '%' y '_' como comodines de comparación.
        /// La comparación solo funciona con texto, no se puede comparar fechas. Documentacion: http://docs.oracle.com/cd/B10500_01/server.920/a96540/functions88.htm#52308
        /// </summary>
        /// <example> "abcd".OracleLike("a%")  </example>
        /// <param name="p_texto">Texto a analizar</param>
        /// <param name="p_patron">Patrón contra el que se analiza</param>
        /// <returns>True en caso de coincidencia, false en caso contrario</returns>
        public static unsafe bool OracleLike(this string p_texto, string p_patron)
        {
            // A null text never matches, whatever the pattern.
            if (p_texto == null) 
            {
                return false;
            }

            // Fixed strings end in '\0', and the loops rely on that terminator to detect the end
            // of text and pattern.
            fixed (char* cad = p_texto, pat = p_patron, chkVacio = "", rptVacio = "")
            {
                var word = cad;
                var pattern = pat;
                var wildcard = false;
                var chkPoint = chkVacio;
                var rptPoint = rptVacio;

                for (; *pattern != '\0'; ++word, ++pattern)
                {
                    // A run of wildcards is consumed at once. Each '_' takes exactly one text
                    // character, and an exhausted text fails.
                    while (*pattern == '%' || *pattern == '_')
                    {
                        if (*pattern == '%')
                            wildcard = true;
                        if (*pattern == '_')
                        {
                            if (*word == '\0')
                                return false;
                            ++word;
                        }

                        if (wildcard)
                            chkPoint = pattern;
                        ++pattern;
                    }

                    // A backslash makes a following '%', '_' or '\' literal, also right after a
                    // wildcard run, so the scan, the compare and the retry all see the escaped
                    // character. Any other backslash is compared as an ordinary character.
                    if (*pattern == '\\' && (pattern[1] == '%' || pattern[1] == '_' || pattern[1] == '\\'))
                        ++pattern;

                    if (wildcard)
                    {
                        // After a '%', skip text up to the next character equal to the pattern's
                        // current one.
                        while (*word != '\0' && !Iguales(*pattern, *word))
                            ++word;

                        if (*word == '\0' && *pattern == '\0')
                            return true;

                        if (*word == '\0' && *pattern != '\0')
                            return false;

                        // Remember where this attempt started in the text, so a later mismatch can
                        // retry one position further.
                        rptPoint = word;
                        wildcard = false;
                    }

                    // A pattern used up before the text, as by a closing '_' run, fails the compare
                    // below and retries.
                    if (*pattern == '\0' && *word == '\0')
                        break;

                    // The second condition forces a retry when the pattern ends but the text does
                    // not. "abab" LIKE "%b" must move on to the last 'b'.
                    if (!Iguales(*pattern, *word) || (pattern[1] == '\0' && word[1] != '\0'))
                    {
                        // Fails when no '%' has set a restart point, or when no text remains to
                        // retry from.
                        if (*rptPoint == '\0' || rptPoint[1] == '\0')
                            return false;

                        word = rptPoint;
                        pattern = chkPoint;
                        wildcard = true;
                    }
                }

                // The pattern is used up, so the match holds only if the text is used up as well.
                return *word == '\0';
            }
        }

        private static bool Iguales(char p_caracter1, char p_caracter2)
        {
            // Compared ordinally ignoring case: under a culture, a character that the culture
            // ignores would equal the '\0' terminator.
            return string.Equals(new string(p_caracter1, 1), new string(p_caracter2, 1), StringComparison.OrdinalIgnoreCase);
        }
    }
}
