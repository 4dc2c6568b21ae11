namespace App.Localization
{
    /// <summary>
    /// Formats a log message from a template and one value. AppLogPrototype.FormatLogMessage casts
    /// the log object's database provider to this, so that provider must implement it.
    /// </summary>
    internal interface LogFormatter
    {
        string Format(string template, object value);
    }
}
