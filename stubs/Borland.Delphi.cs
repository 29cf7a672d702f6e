// Stand-in for the Delphi for .NET runtime (Borland.Delphi, Borland.Delphi.Units.System and the
// namespaces the units only import): just the members that the site's code calls.
using System;
using System.Globalization;

namespace Borland.Delphi
{
    /// <summary>Base of the metaclass objects the compiler emits for each class.</summary>
    public class TClass
    {
        protected RuntimeTypeHandle FInstanceTypeHandle;
    }

    /// <summary>Names the Delphi unit a class was declared in.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TUnitNameAttribute : Attribute
    {
        public readonly string UnitName;
        public TUnitNameAttribute(string unitName) { UnitName = unitName; }
    }

    /// <summary>A date and time; the difference of two is their distance in days.</summary>
    public struct TDateTime
    {
        public readonly DateTime Value;
        public TDateTime(DateTime value) { Value = value; }
        public static implicit operator TDateTime(DateTime value) { return new TDateTime(value); }
        public static double operator -(TDateTime a, TDateTime b) { return (a.Value - b.Value).TotalDays; }
    }

    public static class TObjectHelper
    {
        /// <summary>Disposes the object when it holds resources; a null or plain object is left alone.</summary>
        public static void Free(object obj)
        {
            IDisposable disposable = obj as IDisposable;
            if (disposable != null) disposable.Dispose();
        }
    }
}

namespace Borland.Delphi.Units
{
    public delegate void TLocaleOverrideProc();

    public sealed partial class System
    {
        /// <summary>The exception being handled, as Delphi's except blocks keep it.</summary>
        public static object ExceptObject;
        public static bool TraditionalClassNames;
        public static TLocaleOverrideProc VCLInitLocaleOverride;
        private static Random RandSeed = new Random(0);

        /// <summary>Compares two strings as Delphi does, null being the empty string.</summary>
        public static int CompareStr(string a, string b)
        {
            return string.CompareOrdinal(a ?? "", b ?? "");
        }

        public static int Length(string s)
        {
            return s == null ? 0 : s.Length;
        }

        /// <summary>Count characters from the 1-based Index, cut to what the string holds.</summary>
        public static string Copy(string s, int Index, int Count)
        {
            if (s == null || Index > s.Length || Count <= 0) return "";
            if (Index < 1) Index = 1;
            return s.Substring(Index - 1, Math.Min(Count, s.Length - Index + 1));
        }

        public static void Randomize()
        {
            RandSeed = new Random();
        }

        /// <summary>A number from 0 to Range - 1.</summary>
        public static int Random(int Range)
        {
            return RandSeed.Next(Range);
        }
    }
}

namespace Borland.Delphi.System { }
namespace Borland.Delphi.Windows { }
namespace Borland.Delphi.Consts { }
namespace Borland.Vcl.Dialogs.Resources_pt_BR { }
