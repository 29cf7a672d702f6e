/*
 * Declares an empty sealed type; velleria forces its initializer third, after Global.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Delphi.Windows;
using ControleMessageBox.Units;
using FirebirdSql.Data.FirebirdClient;

namespace Default.Units
{
    public sealed class Default
    {
 
    }
}
