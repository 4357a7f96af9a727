/*
 * Builds a predicate expression that filters grid rows by a search text. The text is split into
 * words, and every visible column whose name matches a readable property of the row type
 * contributes that property's value. A row passes when each word occurs in at least one of those
 * values. The result is an expression tree, so it can be compiled or passed to a LINQ query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Rendazo.MeinGeld.Services.Interface;

namespace Rendazo.MeinGeld.Services.BaseClasses
{
    /// <summary>
    /// Volltextsuche über die Spalten eines Grids.
    /// </summary>
    public static class SearchEngine
    {
        /// <summary>
        /// Bedingung: jedes Wort des Suchtexts steht (ohne Groß-/Kleinschreibung) im Wert einer der
        /// sichtbaren Spalten. Spalten, deren Eigenschaft <typeparamref name="T"/> nicht hat, werden übergangen.
        /// </summary>
        /// <param name="text">Suchtext</param>
        /// <param name="columns">Spalten des Grids</param>
        public static Expression<Func<T, bool>> BuildSearchExpression<T>(string text, IEnumerable<ISearchableGridItem> columns)
        {
            var item = Expression.Parameter(typeof(T), "item");
            // Only spaces separate words and empty pieces are dropped, so "  Miete  Mai " gives
            // two words.
            var words = (text ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                // Null, empty or blank text yields a predicate that accepts every row.
                return Expression.Lambda<Func<T, bool>>(Expression.Constant(true), item);
            }

            var toString = typeof(object).GetMethod(nameof(ToString), Type.EmptyTypes);
            var indexOf = typeof(string).GetMethod(nameof(string.IndexOf), new[] { typeof(string), typeof(StringComparison) });
            var values = new List<Expression>();
            foreach (var column in (columns ?? Enumerable.Empty<ISearchableGridItem>()).Where(c => c.IsVisible && !string.IsNullOrEmpty(c.PropertyName)))
            {
                var property = typeof(T).GetProperty(column.PropertyName);
                // Unknown names are skipped, and so are indexers, because an indexer can't be read
                // without arguments.
                if (property == null || property.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                // Boxing to object lets properties of value types and reference types share the
                // same null check and ToString call.
                Expression value = Expression.Convert(Expression.Property(item, property), typeof(object));
                values.Add(value);
            }

            Expression all = Expression.Constant(true);
            foreach (var word in words)
            {
                // If no column is usable, this stays false, so a non-empty search then matches no
                // row.
                Expression any = Expression.Constant(false);
                foreach (var value in values)
                {
                    // value != null && value.ToString().IndexOf(word, OrdinalIgnoreCase) >= 0
                    var contains = Expression.AndAlso(
                        Expression.NotEqual(value, Expression.Constant(null)),
                        Expression.GreaterThanOrEqual(
                            Expression.Call(Expression.Call(value, toString), indexOf, Expression.Constant(word), Expression.Constant(StringComparison.CurrentCultureIgnoreCase)),
                            Expression.Constant(0)));
                    any = Expression.OrElse(any, contains);
                }
                // For the words Miete and Mai with columns Name and Purpose, the result is (Name
                // or Purpose contains Miete) and (Name or Purpose contains Mai), compared ignoring
                // case under the current culture.
                all = Expression.AndAlso(all, any);
            }
            return Expression.Lambda<Func<T, bool>>(all, item);
        }
    }
}
