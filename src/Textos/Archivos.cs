/*
 * Splits a file name on each character the platform forbids in file names, then rejoins the
 * pieces.
 */
using System.IO;

namespace Dalrazo.Textos;

public static class Archivos
{
    public static string EliminaCaracteresInvalidos(string p_nombreDeArchivo)
    {
        return string.Concat(p_nombreDeArchivo.Split(Path.GetInvalidFileNameChars()));
    }

    public static string ReemplazaCaracteresInvalidos(string p_reemplazo, string p_nombreDeArchivo)
    {
        // Each forbidden character becomes one p_reemplazo, so "a/b" with "_" gives "a_b".
        return string.Join(p_reemplazo, p_nombreDeArchivo.Split(Path.GetInvalidFileNameChars()));
    }
}
