// Stand-in for the rest of the Delphi for .NET unit Borland.Vcl.SysUtils: the members that its
// partial class in src/ and the pages call, and the types its Implementation class names.
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace Borland.Vcl.Units
{
    public sealed partial class SysUtils
    {
        public static CultureInfo OverrideUICulture;
        public static PlatformID Win32Platform;
        public static char PathDelim;
        public static TFormatSettings FormatSettings;

        /// <summary>Formats Args by Delphi's format specifiers %[width][.precision]d, x and s.</summary>
        public static string Format(string Fmt, object[] Args)
        {
            int next = 0;
            // Only d, x, X and s are converted here, each with an optional width, - flag and
            // precision. Delphi's Format raises EConvertError on any other specifier, while this
            // stub leaves it in the text unchanged.
            return Regex.Replace(Fmt, @"%(-?\d*)(?:\.(\d+))?([dxXs%])", m =>
            {
                string kind = m.Groups[3].Value;
                if (kind == "%") return "%";
                object arg = Args[next++];
                string text;
                if (kind == "s") text = Convert.ToString(arg);
                else
                {
                    string digits = m.Groups[2].Value;
                    text = Convert.ToInt64(arg).ToString((kind == "d" ? "D" : "X") + digits);
                }
                int width = m.Groups[1].Value.Length > 0 ? int.Parse(m.Groups[1].Value) : 0;
                return width < 0 ? text.PadRight(-width) : text.PadLeft(width);
            });
        }

        /// <summary>A decimal number, or a hexadecimal one after '$'.</summary>
        public static int StrToInt(string S)
        {
            S = S.Trim();
            if (S.StartsWith("$")) return int.Parse(S.Substring(1), NumberStyles.HexNumber);
            return int.Parse(S);
        }

        public static string ChangeFileExt(string FileName, string Extension)
        {
            return Path.ChangeExtension(FileName, null) + Extension;
        }

        public static void DateTimeToString(ref string Result, string Format, Borland.Delphi.TDateTime DateTime)
        {
            // Format is read as a .NET date pattern, not with Delphi's codes, so a Delphi pattern
            // such as hh:nn gives different text here.
            Result = DateTime.Value.ToString(Format);
        }

        internal static void InitPlatformId()
        {
            Win32Platform = Environment.OSVersion.Platform;
        }

        internal static void InitFileChars()
        {
            PathDelim = Path.DirectorySeparatorChar;
        }

        internal static void GetFormatSettings()
        {
            FormatSettings = new TFormatSettings(CultureInfo.CurrentCulture);
        }

        /// <summary>The culture whose ANSI code page is the given number, or null.</summary>
        internal static CultureInfo TryGetCultureFromCodeTable(string CodeTable)
        {
            int codePage;
            if (!int.TryParse(CodeTable, out codePage)) return null;
            foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
                if (culture.TextInfo.ANSICodePage == codePage) return culture;
            return null;
        }

        public sealed class TFormatSettings
        {
            public readonly CultureInfo Culture;
            public TFormatSettings(CultureInfo culture) { Culture = culture; }
        }

        public enum TMbcsByteType { mbSingleByte, mbLeadByte, mbTrailByte }
        public struct TSysLocale { }
        public struct TLangRec { }
        public class TLanguages { }
        public enum TLocaleOptions { loInvariantLocale, loUserLocale }
        public struct TSearchRec { }
        public enum TFilenameCaseMatch { mkNone, mkExactMatch, mkSingleMatch, mkAmbiguous }
        public enum TFloatFormat { ffGeneral, ffExponent, ffFixed, ffNumber, ffCurrency }
        [Flags] public enum TReplaceFlags { rfReplaceAll = 1, rfIgnoreCase = 2 }
        public class ExceptionHelper { }
        public struct TTimeStamp { }
        public class EOSError : Exception { }
        public class EAbort : Exception { }
        public interface IReadWriteSync { }
        public class TMultiReadExclusiveWriteSynchronizer : IReadWriteSync { }
        public class EExternal : Exception { }
        public class EExternalException : EExternal { }
    }
}
