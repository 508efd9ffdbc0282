using Dalrazo.Textos;
using Xunit;

namespace Dalrazo.Tests;

public class ArchivosTests
{
    // '/' y '\0' son inválidos en los nombres de archivo de todos los sistemas.
    [Fact]
    public void EliminaCaracteresInvalidos_QuitaCadaUno()
    {
        Assert.Equal("abc", Archivos.EliminaCaracteresInvalidos("a/b\0c"));
    }

    [Fact]
    public void ReemplazaCaracteresInvalidos_PoneElReemplazoPorCadaUno()
    {
        Assert.Equal("a--b-c", Archivos.ReemplazaCaracteresInvalidos("-", "a//b/c"));
    }
}
