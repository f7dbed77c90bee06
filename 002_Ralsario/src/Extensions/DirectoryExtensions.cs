/*
 * Lists the files of a directory in two ways. One overload tests every file's extension against a
 * case-insensitive regular expression. The other runs several wildcard patterns in parallel and
 * merges what they find.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using IO = System.IO;
using Regex = System.Text.RegularExpressions.Regex;

// 2020-04-26   Estrapolazione estensione Directory per facilitare scansioni con Regex o similari.
namespace Ralsario.Extensions
{
    /// <summary>
    /// Extension for 'Directory' class
    /// </summary>
    public static class DirectoryExtensions
    {
        /// <summary>
        /// The regex is tested against Path.GetExtension, which keeps the leading dot, so "\.pdf$"
        /// matches "a.PDF". The default empty pattern matches every file, including files with no
        /// extension.
        /// </summary>
        public static IEnumerable<string> GetFiles(string path, string searchPatternExpression = "", IO.SearchOption searchOption = IO.SearchOption.TopDirectoryOnly)
        {
            Regex reSearchPattern = new Regex(searchPatternExpression, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            return IO.Directory.EnumerateFiles(path, "*", searchOption).Where(file => reSearchPattern.IsMatch(IO.Path.GetExtension(file)));
        }

        // 2020-04-27    We can use Parallel ForEach for searchPatterns     https://stackoverflow.com/questions/2106877/is-there-a-faster-way-than-this-to-find-all-files-in-a-directory-and-all-sub-di
        //             https://docs.microsoft.com/en-us/dotnet/standard/parallel-programming-patterns-in-plinq
        public static IEnumerable<string> GetFiles(this string path, string[] searchPatterns, IO.SearchOption searchOption = IO.SearchOption.TopDirectoryOnly)
        {
            // Each pattern is enumerated on its own and the results are merged in no fixed order.
            // A file that matches two patterns, such as *.pdf and *.*, appears twice.
            return searchPatterns.AsParallel().SelectMany(searchPattern =>
                    IO.Directory.EnumerateFiles(path, searchPattern, searchOption));
        }
    }
}
