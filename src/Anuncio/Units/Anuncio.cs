using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Delphi.Windows;
using ControleMessageBox.Units;
using Default.Units;
using FirebirdSql.Data.FirebirdClient;
using Global.Units;
using Login.Units;
using NovaSenha.Units;
using EstadosCidades.Units;

namespace Anuncio.Units
{
    /// <summary>
    /// Empty sealed class whose type the startup unit names, so its type initializer runs when
    /// velleria forces it.
    /// </summary>
    public sealed partial class Anuncio
    {
    }
}
