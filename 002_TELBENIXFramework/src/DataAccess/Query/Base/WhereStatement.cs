/*
 * Builds a tree of filter conditions for entity type T and turns it into a single
 * Expression<Func<T,bool>>. Typed Where overloads read a property path from a lambda, add a
 * matching WhereItem to Codition and return it so the caller can set its comparison.
 * AddChildStatement nests groups. GetExpression then folds this level's conditions and each
 * child's expression together with one link type, And or Or. Members are data contracts, so the
 * tree can be serialized and rebuilt before GetExpression runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TELBENIX.Framework.DataAccess.Query.Base.WhereItems;
using System.Runtime.Serialization;

namespace TELBENIX.Framework.DataAccess.Query.Base
{
    /// <summary>
    /// Where语句封装类
    /// </summary>
    [DataContract]
    public class WhereStatement<T>
    {
        /// <summary>
        /// One link type joins every condition and child group at this level, so mixing And with Or
        /// needs a child group. For example, A And (B Or C) is a root And holding condition A and
        /// an Or child that holds B and C.
        /// </summary>
        [DataMember]
        public WhereLinkType LinkType = WhereLinkType.And;
        /// <summary>
        /// Leaf conditions in the order they were added; the first seeds the combined expression
        /// and the rest are joined onto it left to right.
        /// </summary>
        [DataMember]
        public List<WhereItem> Codition = new List<WhereItem>();

        /// <summary>
        /// Nested groups; each becomes its own expression and is joined after all of this level's
        /// conditions, whatever order the calls were made in.
        /// </summary>
        [DataMember]
        public List<WhereStatement<T>> ChildItems = new List<WhereStatement<T>>();

        public WhereStatement(WhereLinkType linktype = WhereLinkType.And)
        {
            this.LinkType = linktype;
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public WhereItems.ByteWhereItem Where(Expression<Func<T, byte>> exp)
        {
            // Each typed overload only picks the WhereItem subclass that matches the property
            // type, so x => x.Age on an int property yields an Int32WhereItem; all the work is in
            // the private generic Where.
            return this.Where<WhereItems.ByteWhereItem, byte>(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public WhereItems.NullableByteWhereItem Where(Expression<Func<T, byte?>> exp)
        {
            // Nullable properties have their own overloads and item types, so byte and byte? map
            // to different WhereItem classes.
            return this.Where<WhereItems.NullableByteWhereItem, byte?>(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public WhereItems.Int16WhereItem Where(Expression<Func<T, short>> exp)
        {
            return this.Where<WhereItems.Int16WhereItem, short>(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public WhereItems.NullableInt16WhereItem Where(Expression<Func<T, short?>> exp)
        {
            return this.Where<WhereItems.NullableInt16WhereItem, short?>(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public WhereItems.Int32WhereItem Where(Expression<Func<T, int>> exp)
        {
            return this.Where<WhereItems.Int32WhereItem, int>(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public WhereItems.NullableInt32WhereItem Where(Expression<Func<T, int?>> exp)
        {
            return this.Where<WhereItems.NullableInt32WhereItem, int?>(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public WhereItems.Int64WhereItem Where(Expression<Func<T, long>> exp)
        {
            return this.Where<WhereItems.Int64WhereItem, long>(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public WhereItems.NullableInt64WhereItem Where(Expression<Func<T, long?>> exp)
        {
            return this.Where<WhereItems.NullableInt64WhereItem, long?>(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public WhereItems.FloatWhereItem Where(Expression<Func<T, float>> exp)
        {
            return this.Where<WhereItems.FloatWhereItem, float>(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public WhereItems.NullableFloatWhereItem Where(Expression<Func<T, float?>> exp)
        {
            return this.Where<WhereItems.NullableFloatWhereItem, float?>(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public WhereItems.DoubleWhereItem Where(Expression<Func<T, double>> exp)
        {
            return this.Where<WhereItems.DoubleWhereItem, double>(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public WhereItems.NullableDoubleWhereItem Where(Expression<Func<T, double?>> exp)
        {
            return this.Where<WhereItems.NullableDoubleWhereItem, double?>(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public WhereItems.DecimalWhereItem Where(Expression<Func<T, decimal>> exp)
        {
            return this.Where<WhereItems.DecimalWhereItem, decimal>(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public WhereItems.NullableDecimalWhereItem Where(Expression<Func<T, decimal?>> exp)
        {
            return this.Where<WhereItems.NullableDecimalWhereItem, decimal?>(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public WhereItems.DateTimeWhereItem Where(Expression<Func<T, DateTime>> exp)
        {
            return this.Where<WhereItems.DateTimeWhereItem, DateTime>(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public WhereItems.NullableDateTimeWhereItem Where(Expression<Func<T, DateTime?>> exp)
        {
            return this.Where<WhereItems.NullableDateTimeWhereItem, DateTime?>(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public WhereItems.BooleanWhereItem Where(Expression<Func<T, Boolean>> exp)
        {
            return this.Where<WhereItems.BooleanWhereItem, Boolean>(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public WhereItems.NullableBooleanWhereItem Where(Expression<Func<T, Boolean?>> exp)
        {
            return this.Where<WhereItems.NullableBooleanWhereItem, Boolean?>(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public WhereItems.GuidWhereItem Where(Expression<Func<T, Guid>> exp)
        {
            return this.Where<WhereItems.GuidWhereItem, Guid>(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public WhereItems.NullableGuidWhereItem Where(Expression<Func<T, Guid?>> exp)
        {
            return this.Where<WhereItems.NullableGuidWhereItem, Guid?>(exp);
        }

        /// <summary>
        /// Where 条件
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public WhereItems.StringWhereItem Where(Expression<Func<T, string>> exp)
        {
            // string needs just one overload, since as a reference type it has no separate
            // nullable form.
            return this.Where<WhereItems.StringWhereItem, string>(exp);
        }

        /// <summary>
        /// 添加子查询条件
        /// </summary>
        /// <param name="linktype"></param>
        /// <returns></returns>
        public WhereStatement<T> AddChildStatement(WhereLinkType linktype = WhereLinkType.And)
        {
            // The child is in ChildItems before it is returned, so conditions the caller later
            // adds to it are part of this statement's GetExpression result; the linktype argument
            // overrides the And given to the constructor.
            WhereStatement<T> child = new WhereStatement<T>(WhereLinkType.And);
            child.LinkType = linktype;
            this.ChildItems.Add(child);
            return child;
        }

        /// <summary>
        /// Folds the tree depth first into one predicate. It returns null when this level has
        /// neither conditions nor children, which callers must treat as no filter.
        /// </summary>
        public virtual Expression<Func<T, bool>> GetExpression()
        {
            if (this.Codition.Count == 0 && this.ChildItems.Count == 0)
            {
                return null;
            }
            // With at least one condition, the conditions are joined first and the children are
            // appended after them. For example, conditions A and B with child C under And give ((A
            // And B) And C).
            if (this.Codition.Count > 0)
            {
                Expression<Func<T, bool>> exp = this.Codition[0].GetExpression<T>();

                if (this.LinkType == WhereLinkType.And)
                {
                    for (int i = 1; i < this.Codition.Count(); i++)
                    {
                        exp = exp.And(this.Codition[i].GetExpression<T>());
                    }

                    for (int i = 0; i < this.ChildItems.Count(); i++)
                    {
                        // A child with no conditions and no children returns null here, and that
                        // null is handed to And as it stands.
                        exp = exp.And(this.ChildItems[i].GetExpression());
                    }
                }
                else
                {
                    // Same order under Or: conditions A and B with child C give ((A Or B) Or C).
                    for (int i = 1; i < this.Codition.Count(); i++)
                    {
                        exp = exp.Or(this.Codition[i].GetExpression<T>());
                    }

                    for (int i = 0; i < this.ChildItems.Count(); i++)
                    {
                        exp = exp.Or(this.ChildItems[i].GetExpression());
                    }
                }

                return exp;
            }
            else
            {
                // Without conditions, the first non-null child expression becomes the seed, so a
                // single child is returned as is with no extra wrapper.
                Expression<Func<T, bool>> exp = null;

                if (this.LinkType == WhereLinkType.And)
                {
                    for (int i = 0; i < this.ChildItems.Count(); i++)
                    {
                        // A child that returns null leaves exp null, so the next child becomes the
                        // seed; empty children before the first non-empty one are skipped this
                        // way.
                        if (exp == null)
                        {
                            exp = this.ChildItems[i].GetExpression();
                        }
                        else
                        {
                            exp = exp.And(this.ChildItems[i].GetExpression());
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < this.ChildItems.Count(); i++)
                    {
                        if (exp == null)
                        {
                            exp = this.ChildItems[i].GetExpression();
                        }
                        else
                        {
                            exp = exp.Or(this.ChildItems[i].GetExpression());
                        }
                    }
                }

                // Null when every child was empty, the same result as a statement with nothing in
                // it.
                return exp;
            }
        }

        //where条件
        private TItem Where<TItem, Type>(Expression<Func<T, Type>> exp) where TItem : WhereItem, new()
        {
            // Only a direct member access is accepted. A body such as x.Name.Trim() or a cast like
            // (int?)x.Age is not a MemberExpression and makes the call throw.
            MemberExpression member = exp.Body as MemberExpression;

            if (member == null)
            {
                throw new Exception("where条件表达式格式不正确");
            }

            var property = member.Member;

            // The full dotted path is kept, not just the last name: x => x.Order.Customer.Name
            // gives "Order.Customer.Name".
            string name = GetFullName(property.Name, member.Expression);

            // The new item is stored in Codition before it is returned, so the caller configures
            // the very instance the statement holds; every call adds a new entry, even for the
            // same property.
            TItem query = new TItem();
            query.Property = name;
            this.Codition.Add(query);
            return query;
        }

        /// <summary>
        /// Walks outward along the member chain, prefixing each parent member's name until the
        /// lambda parameter is reached. Trace for x.Order.Customer.Name: called with "Name" and
        /// x.Order.Customer, it becomes "Customer.Name" with x.Order, then "Order.Customer.Name"
        /// with x. Because x is the parameter, that string is returned.
        /// </summary>
        private string GetFullName(string name, Expression exp)
        {
            if (exp is ParameterExpression)
            {
                return name;
            }

            if (exp is MemberExpression)
            {
                MemberExpression member = exp as MemberExpression;
                var property = member.Member;
                name = property.Name + "." + name;
                return GetFullName(name, member.Expression);
            }

            // A chain whose root is not the lambda parameter ends here and throws, for example one
            // starting at a method call or at a captured local variable.
            throw new Exception("where条件表达式格式不正确");
        }
    }
}
