/*
 * Describes one serializable filter condition on a named property that turns itself into a LINQ
 * predicate for any entity type. Subclasses supply the typed comparison value and build the
 * expression, while Property and Type travel with the serialized object.
 */
using System;
using System.Runtime.Serialization;
using System.Linq.Expressions;
namespace TELBENIX.Framework.DataAccess.Query.Base
{
    /// <summary>
    /// DataContractSerializer can only deserialize a subclass that is listed here, so each new
    /// WhereItem subclass sent as a WhereItem needs its own KnownType entry.
    /// </summary>
    [DataContract]
    [KnownType(typeof(WhereItems.FloatWhereItem))]
    [KnownType(typeof(WhereItems.GuidWhereItem))]
    [KnownType(typeof(WhereItems.BooleanWhereItem))]
    [KnownType(typeof(WhereItems.NullableInt64WhereItem))]
    [KnownType(typeof(WhereItems.NullableDateTimeWhereItem))]
    [KnownType(typeof(WhereItems.Int64WhereItem))]
    [KnownType(typeof(WhereItems.NullableDoubleWhereItem))]
    [KnownType(typeof(WhereItems.NullableFloatWhereItem))]
    [KnownType(typeof(WhereItems.Int16WhereItem))]
    [KnownType(typeof(WhereItems.NullableInt16WhereItem))]
    [KnownType(typeof(WhereItems.NullableInt32WhereItem))]
    [KnownType(typeof(WhereItems.StringWhereItem))]
    [KnownType(typeof(WhereItems.NullableBooleanWhereItem))]
    [KnownType(typeof(WhereItems.NullableByteWhereItem))]
    [KnownType(typeof(WhereItems.NullableDecimalWhereItem))]
    [KnownType(typeof(WhereItems.NullableGuidWhereItem))]
    [KnownType(typeof(WhereItems.Int32WhereItem))]
    [KnownType(typeof(WhereItems.ByteWhereItem))]
    [KnownType(typeof(WhereItems.DateTimeWhereItem))]
    [KnownType(typeof(WhereItems.DecimalWhereItem))]
    [KnownType(typeof(WhereItems.DoubleWhereItem))]
    public abstract class WhereItem
    {
        [DataMember]
        public string Property { get; set; }
        [DataMember]
        public WhereType Type = WhereType.StringLike;

        /// <summary>
        /// Each subclass builds a predicate over TEntity from Property, Type and its own value, so
        /// one item can filter any entity type that has that property.
        /// </summary>
        public abstract Expression<Func<TEntity, bool>> GetExpression<TEntity>();
    }
}
