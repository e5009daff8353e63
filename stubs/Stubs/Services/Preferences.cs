// Stand-in for the host's preferences: the application preferences are read from a Key=Value
// text file, anew at each access, so that edits apply to the next refurbish.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Nokia.CareSuite.Preferences
{
    public interface IPreferenceAccessor
    {
        T Read<T>(string key);
    }

    public interface IPreferences
    {
        IPreferenceAccessor GetApplicationPreferenceAccessor();
    }

    public class FilePreferences : IPreferences
    {
        private readonly string preferencesFile;

        public FilePreferences(string preferencesFile)
        {
            this.preferencesFile = preferencesFile;
        }

        public IPreferenceAccessor GetApplicationPreferenceAccessor()
        {
            return new Accessor(KeyValueFile.Read(this.preferencesFile));
        }

        private sealed class Accessor : IPreferenceAccessor
        {
            private readonly Dictionary<string, string> values;

            public Accessor(Dictionary<string, string> values)
            {
                this.values = values;
            }

            /// <summary>
            /// Throws KeyNotFoundException for a key that the file lacks.
            /// </summary>
            public T Read<T>(string key)
            {
                return (T)Convert.ChangeType(this.values[key], typeof(T), CultureInfo.InvariantCulture);
            }
        }
    }
}
