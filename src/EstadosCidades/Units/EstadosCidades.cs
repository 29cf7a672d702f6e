using Borland.Delphi;
using Borland.Delphi.System;

namespace EstadosCidades.Units
{
    /// <summary>
    /// Placeholder type; velleria forces its initializer after TermoPoliticaUso and before
    /// NovaSenha.
    /// </summary>
    public sealed partial class EstadosCidades
    {
    }
}
