/*
 * Runs a case-insensitive regular expression once against a string and returns captured text,
 * trimmed and with Environment.NewLine sequences removed.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Nordavo.Shared
{
    public static class RegexHelper
    {
        public static IList<string> GetValues(string source, string regexTemplate, params object[] key)
        {
            // regexTemplate is a string.Format pattern, so key values fill {0}, {1} and so on
            // without regex escaping, and any literal braces in the pattern must be doubled.
            var regex = new Regex(string.Format(regexTemplate, key), RegexOptions.IgnoreCase);
            var m = regex.Match(source);
            var res = new List<string>();

            foreach (Group gr in m.Groups)
            {
                res.Add(gr.Value.Trim().Replace(Environment.NewLine, string.Empty));
            }
            // Groups[0] is the whole match, so dropping it leaves only the capture groups in
            // pattern order.
            res.RemoveAt(0);
            return res;
        }

        public static string GetValue(string source, string regexTemplate, string key)
        {
            var regex = new Regex(string.Format(regexTemplate, key), RegexOptions.IgnoreCase);
            var m = regex.Match(source);
            // Reads the group named "val"; when nothing matched or the pattern has no such group,
            // its Value is empty and an empty string is returned.
            return m.Groups["val"].Value.Trim().Replace(Environment.NewLine, string.Empty);
        }

        public static string GetValue(string source, string regexTemplate)
        {
            var regex = new Regex(regexTemplate, RegexOptions.IgnoreCase);
            var m = regex.Match(source);
            return m.Groups["val"].Value.Trim().Replace(Environment.NewLine, string.Empty);
        }
    }
}
