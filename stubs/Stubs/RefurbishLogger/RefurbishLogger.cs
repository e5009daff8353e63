// Replacement for the outside refurbish logger: writes each refurbish record into the diagnostic
// log directory, one file a record, as plain text, CSV or XML.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper
{
    public enum EnumLogFileFormat
    {
        Default,
        Xml,
        Csv,
        AtAndTXml
    }

    public interface IRefurbishLoggerWrapper
    {
        void SetDiagnosticLogDirectory(string directory, EnumLogFileFormat format);

        void WriteLog(RefurbishLogInformation information);
    }

    public class RefurbishLogInformation
    {
        public string Imei { get; set; }

        public string Esn { get; set; }

        public string Meid { get; set; }

        public string Psn { get; set; }

        public string ModelName { get; set; }

        public string TypeDesignator { get; set; }

        public string FirmwareVersion { get; set; }

        public bool RefurbishSucceed { get; set; }

        public string RefurbishErrorText { get; set; }
    }

    [Serializable]
    public class RefurbishLoggerException : Exception
    {
        public RefurbishLoggerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class RefurbishLogger : IRefurbishLoggerWrapper
    {
        private static readonly PropertyInfo[] Fields = typeof(RefurbishLogInformation).GetProperties();
        private string directory;
        private EnumLogFileFormat format;

        public void SetDiagnosticLogDirectory(string directory, EnumLogFileFormat format)
        {
            this.directory = directory;
            this.format = format;
        }

        /// <summary>
        /// Creates the directory when it is missing; a record that can't be written throws
        /// RefurbishLoggerException.
        /// </summary>
        public void WriteLog(RefurbishLogInformation information)
        {
            var values = Fields.Select(field => Convert.ToString(field.GetValue(information), CultureInfo.InvariantCulture) ?? string.Empty).ToArray();
            string extension;
            string text;
            switch (this.format)
            {
                case EnumLogFileFormat.Csv:
                    extension = ".csv";
                    text = string.Join(",", Fields.Select(field => field.Name)) + "\r\n" + string.Join(",", values.Select(ToCsvField)) + "\r\n";
                    break;
                case EnumLogFileFormat.Xml:
                case EnumLogFileFormat.AtAndTXml:
                    extension = ".xml";
                    text = new XElement("RefurbishLog", new XAttribute("Format", this.format), Fields.Select((field, i) => new XElement(field.Name, values[i]))).ToString();
                    break;
                default:
                    extension = ".txt";
                    text = string.Concat(Fields.Select((field, i) => field.Name + ": " + values[i] + "\r\n"));
                    break;
            }

            try
            {
                Directory.CreateDirectory(this.directory);
                var name = string.Format(CultureInfo.InvariantCulture, "Refurbish_{0}_{1:yyyyMMdd_HHmmss_fff}{2}", information.Imei, DateTime.Now, extension);
                File.WriteAllText(Path.Combine(this.directory, name), text);
            }
            catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException || exception is ArgumentException || exception is NotSupportedException)
            {
                throw new RefurbishLoggerException(string.Format("Cannot write the refurbish log to {0}: {1}", this.directory, exception.Message), exception);
            }
        }

        private static string ToCsvField(string value)
        {
            return value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
