// Stand-in for libmpv's extension methods, an outside library that no registry serves: the calls
// that the program makes.
using System;
using System.Collections.Generic;
using System.Threading;

namespace libmpv.Extensions
{
    public static class StringExtensions
    {
        public static readonly string Empty = string.Empty;

        public static bool IsNullOrEmpty(this string text)
        {
            return string.IsNullOrEmpty(text);
        }

        /// <summary>
        /// True when text has at least one character; false for null.
        /// </summary>
        public static bool Any(this string text)
        {
            return !string.IsNullOrEmpty(text);
        }

        /// <summary>
        /// The first character, or '\0' for null or empty text.
        /// </summary>
        public static char FirstOrDefault(this string text)
        {
            return string.IsNullOrEmpty(text) ? '\0' : text[0];
        }

        public static string UnsafeSubstring(this string text, int startIndex, int length)
        {
            return text.Substring(startIndex, length);
        }

        /// <summary>
        /// True for an absolute http or https address.
        /// </summary>
        public static bool IsHttp(this string text)
        {
            return Uri.TryCreate(text, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }
    }

    public static class EnumerableExtensions
    {
        /// <summary>
        /// Hands each item to action with its index, counted from startIndex; stops when token is
        /// cancelled.
        /// </summary>
        public static void ForEachEnumerable<T>(this IEnumerable<T> items, Action<T, int> action, int startIndex, CancellationToken token)
        {
            var index = startIndex;
            foreach (var item in items)
            {
                if (token.IsCancellationRequested)
                {
                    return;
                }
                action(item, index++);
            }
        }

        /// <summary>
        /// Hands each item, or each pair of a dictionary, to action; stops when token is cancelled.
        /// </summary>
        public static void ForEachEnumerable<T>(this IEnumerable<T> items, Action<T> action, CancellationToken token)
        {
            foreach (var item in items)
            {
                if (token.IsCancellationRequested)
                {
                    return;
                }
                action(item);
            }
        }
    }
}
