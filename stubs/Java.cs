// Stand-ins for the Java classes the game calls (Java.Util.Locale, Java.IO.File), over .NET's own.
using System.Globalization;

namespace Java.Util
{
    public class Locale
    {
        static Locale defaultLocale;

        public readonly string Language;
        public readonly string Country;

        public Locale(string language, string country = "")
        {
            // Kept as given, unlike Java, which lowercases the language.
            Language = language;
            Country = country;
        }

        // The process's culture (LANG), English where that is invariant, until the game sets it.
        public static Locale Default
        {
            get
            {
                if (defaultLocale != null)
                    return defaultLocale;
                var culture = CultureInfo.CurrentCulture;
                if (culture.Equals(CultureInfo.InvariantCulture))
                    return new Locale("en");
                var region = culture.Name.Contains('-') ? culture.Name.Substring(culture.Name.IndexOf('-') + 1) : "";
                return new Locale(culture.TwoLetterISOLanguageName, region);
            }
            set => defaultLocale = value;
        }

        public override string ToString()
        {
            return Country.Length > 0 ? Language + "_" + Country : Language;
        }
    }
}

namespace Java.IO
{
    public class File
    {
        readonly string path;

        public File(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// GetFullPath also resolves . and .. segments, unlike Java's getAbsolutePath.
        /// </summary>
        public string AbsolutePath => System.IO.Path.GetFullPath(path);
    }
}
