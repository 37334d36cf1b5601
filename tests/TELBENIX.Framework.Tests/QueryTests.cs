/*
 * Checks that QueryObject<T> builds where, order and paging conditions that give the expected
 * results. Run applies the where expression and then OrderCondition.Sort to an IQueryable over a
 * list, and joins a key of each remaining row. The users have Value 10 to 50 and birthdays from
 * 1980 to 2000 in five-year steps. Their Users list sizes are 0, 0, 1, 1, 2, and Carol's Dept is
 * null. The Items cover null, set and other values for each nullable member. Queries are also
 * checked after a DataContractSerializer round trip and as SQL generated by EF6.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using TELBENIX.Framework.DataAccess.Query.Base;
using TELBENIX.Framework.DataAccess.Query.Client;
using WindowsTest;
using Xunit;

namespace TELBENIX.Framework.Tests
{
    public class QueryTests
    {
        // Names, values and birthdays all ascend together.
        static readonly List<User> Users = new[] { "Alice:Dev", "Bob:Ops", "Carol:", "Dave:Dev", "Eve:Ops" }.Select((s, i) => new User
        {
            Name = s.Split(':')[0], Dept = s.Split(':')[1] == "" ? null : s.Split(':')[1], Value = 10 * (i + 1),
            Birthday = Day(1980 + 5 * i), Users = new List<User>(new User[i / 2])
        }).ToList();

        public class Item { public int Id { get; set; } public int? N { get; set; } public bool? F { get; set; } public Guid? G { get; set; } public DateTime? D { get; set; } public bool B { get; set; } }
        static readonly Guid G1 = Guid.NewGuid();
        /// <summary>
        /// Item 0 has every nullable member null and B false; item 1 has N 1, F true, G G1, D 2000
        /// and B true; item 2 has N 5, F false, G Guid.Empty and D 2010.
        /// </summary>
        static readonly List<Item> Items = new List<Item> { new Item(), new Item { Id = 1, N = 1, F = true, G = G1, D = Day(2000), B = true }, new Item { Id = 2, N = 5, F = false, G = Guid.Empty, D = Day(2010) } };

        /// <summary>
        /// The mid-year date keeps each birthday inside its own year for InYear and date
        /// comparisons.
        /// </summary>
        static DateTime Day(int year) { return new DateTime(year, 6, 15); }

        static string Run<T>(QueryObject<T> q, IEnumerable<T> list, Func<T, object> key)
        {
            // Filtering comes before sorting, and the keys are joined with commas, so no match
            // gives an empty string.
            return string.Join(",", q.OrderCondition.Sort(list.AsQueryable().Where(q.WhereCondition.GetExpression())).Select(key));
        }

        static string Run(QueryObject<User> q) { return Run(q, Users, u => u.Name); }

        /// <summary>
        /// The top-level conditions (Value &gt;= 20 and Birthday before 2000) keep Bob, Carol and
        /// Dave. The Or group then accepts Dave by Dept, Bob by name, and Carol through the child
        /// group (name ends with "ol" and Value 30). Alice fails on Value and Eve on Birthday.
        /// </summary>
        static QueryObject<User> Nested()
        {
            var q = new QueryObject<User>();
            q.Where(u => u.Value).GreaterThan(20, true);
            q.Where(u => u.Birthday).LessThan(Day(2000));
            var or = q.GetWhereStatement(WhereLinkType.Or);
            or.Where(u => u.Dept).Equal("Dev");
            or.Where(u => u.Name).In(new List<string> { "Bob", "Eve" });
            var and = or.AddChildStatement();
            and.Where(u => u.Name).EndLike("ol");
            and.Where(u => u.Value).Equal(30);
            return q;
        }

        [Fact]
        public void Job1_NestedAndOrGroupsFilterExactly()
        {
            var q = Nested();
            Assert.Equal("Bob,Carol,Dave", Run(q));
            // A second GetWhereStatement call with nothing added leaves the result unchanged.
            q.GetWhereStatement(WhereLinkType.Or);
            Assert.Equal("Bob,Carol,Dave", Run(q));
        }

        [Theory]
        [InlineData("like", "Alice,Dave,Eve")]
        [InlineData("begin", "Bob,Eve")]
        [InlineData("end", "Carol")]
        [InlineData("equals", "Alice,Dave")]
        [InlineData("s>", "Dave,Eve")]
        [InlineData("s>=", "Carol,Dave,Eve")]
        [InlineData("s<", "Alice")]
        [InlineData("s<=", "Alice,Bob")]
        [InlineData("ordinal", "")]
        [InlineData("n=", "Bob")]
        [InlineData("n>", "Eve")]
        [InlineData("n>=", "Dave,Eve")]
        [InlineData("n<", "Alice")]
        [InlineData("n<=", "Alice,Bob")]
        [InlineData("nIn", "Alice,Eve")]
        [InlineData("path", "Carol,Dave")]
        [InlineData("d>", "Eve")]
        [InlineData("d>=", "Dave,Eve")]
        [InlineData("d<", "Alice")]
        [InlineData("d<=", "Alice,Bob")]
        [InlineData("year", "Carol")]
        public void WhereTypes(string c, string expected)
        {
            var q = new QueryObject<User>();
            switch (c)
            {
                case "like": q.Where(u => u.Name).Like("e"); break;
                case "begin": q.Where(u => u.Dept).BeginLike("O"); break;
                case "end": q.Where(u => u.Name).EndLike("ol"); break;
                case "equals": q.Where(u => u.Dept).Equal("Dev"); break;
                case "s>": q.Where(u => u.Name).GreaterThan("Carol"); break;
                case "s>=": q.Where(u => u.Name).GreaterThan("Carol", true); break;
                case "s<": q.Where(u => u.Name).LessThan("Bob"); break;
                case "s<=": q.Where(u => u.Name).LessThan("Bob", true); break;
                // Comparison is ordinal: every name starts with an uppercase letter, which sorts
                // before "a", so nothing matches.
                case "ordinal": q.Where(u => u.Name).GreaterThan("a"); break;
                case "n=": q.Where(u => u.Value).Equal(20); break;
                case "n>": q.Where(u => u.Value).GreaterThan(40); break;
                case "n>=": q.Where(u => u.Value).GreaterThan(40, true); break;
                case "n<": q.Where(u => u.Value).LessThan(20); break;
                case "n<=": q.Where(u => u.Value).LessThan(20, true); break;
                case "nIn": q.Where(u => u.Value).In(new List<int> { 10, 50, 60 }); break;
                // A member path through a property works: Users.Count equal to 1 keeps Carol and
                // Dave.
                case "path": q.Where(u => u.Users.Count).Equal(1); break;
                case "d>": q.Where(u => u.Birthday).GreaterThan(Day(1995)); break;
                case "d>=": q.Where(u => u.Birthday).GreaterThan(Day(1995), true); break;
                case "d<": q.Where(u => u.Birthday).LessThan(Day(1985)); break;
                case "d<=": q.Where(u => u.Birthday).LessThan(Day(1985), true); break;
                case "year": q.Where(u => u.Birthday).InYear(1990); break;
            }
            Assert.Equal(expected, Run(q));
        }

        [Theory]
        [InlineData(true, true, "Bob,Carol,Dave")]
        [InlineData(true, false, "Bob,Carol")]
        [InlineData(false, true, "Carol,Dave")]
        [InlineData(false, false, "Carol")]
        public void BetweenEnds(bool start, bool end, string expected)
        {
            // The same two flags decide for ints, strings and dates whether each end of the range
            // is included: 20 to 40, Bob to Dave, and 1985 to 1995 all pick Bob, Carol and Dave
            // when both ends count.
            var qs = new[] { new QueryObject<User>(), new QueryObject<User>(), new QueryObject<User>() };
            qs[0].Where(u => u.Value).Between(20, 40, start, end);
            qs[1].Where(u => u.Name).Between("Bob", "Dave", start, end);
            qs[2].Where(u => u.Birthday).Between(Day(1985), Day(1995), start, end);
            Assert.All(qs, q => Assert.Equal(expected, Run(q)));
        }

        [Theory]
        [InlineData("N=null", "0")]
        [InlineData("N>", "2")]
        [InlineData("F=", "1")]
        [InlineData("F=null", "0")]
        [InlineData("G=", "1")]
        [InlineData("D<", "1")]
        [InlineData("B=", "1")]
        public void NullableMembers(string c, string expected)
        {
            var q = new QueryObject<Item>();
            switch (c)
            {
                // Comparisons on nullable members skip null rows (N > 1 gives only item 2), and
                // Equal(null) matches only the null row.
                case "N=null": q.Where(x => x.N).Equal((int?)null); break;
                case "N>": q.Where(x => x.N).GreaterThan(1); break;
                case "F=": q.Where(x => x.F).Equal(true); break;
                case "F=null": q.Where(x => x.F).Equal(null); break;
                case "G=": q.Where(x => x.G).Equal(G1); break;
                case "D<": q.Where(x => x.D).LessThan(Day(2005)); break;
                case "B=": q.Where(x => x.B).Equal(true); break;
            }
            Assert.Equal(expected, Run(q, Items, x => x.Id));
        }

        [Theory]
        [InlineData(true, "Bob,Eve,Alice,Dave,Carol")]
        [InlineData(false, "Carol,Dave,Alice,Eve,Bob")]
        public void Job2_SortByTwoKeys(bool deptDesc, string expected)
        {
            var q = new QueryObject<User>();
            q.Where(u => u.Value).GreaterThan(0);
            // Sort keys apply in the order OrderBy is called, Dept first and then Name. The Type
            // set afterwards on the returned object still takes effect. A null Dept sorts first
            // ascending and last descending.
            var dept = q.OrderBy(u => u.Dept);
            var name = q.OrderBy(u => u.Name);
            (deptDesc ? dept : name).Type = OrderType.DESC;
            Assert.Equal(expected, Run(q));
        }

        class Page : QueryObjectBase { }

        [Theory]
        [InlineData(3, 2, 4, 2)]
        [InlineData(2, 0, 10000, 10000)]
        public void Job2_Paging(int index, int size, int skip, int pageSize)
        {
            var q = new QueryObject<User>();
            // Paging takes the size first and then the index.
            q.Paging(size, index);
            Assert.Equal(new[] { size, index }, new[] { q.PagingCondition.PageSize, q.PagingCondition.PageIndex });
            // SkipCount is (PageIndex - 1) * PageSize, with 1-based pages: page 3 of size 2 skips
            // 4. A size of 0 becomes 10000, so page 2 skips 10000.
            var p = new Page { PageIndex = index, PageSize = size };
            Assert.Equal(skip, p.SkipCount);
            Assert.Equal(pageSize, p.PageSize);
        }

        [Fact]
        public void Job3_QuerySurvivesDataContractSerializer()
        {
            var q = Nested();
            q.OrderBy(u => u.Name).Type = OrderType.DESC;
            var serializer = new DataContractSerializer(typeof(QueryObject<User>));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, q);
            stream.Position = 0;
            // The nested groups and the descending Name order both survive the round trip, giving
            // the Nested result reversed.
            Assert.Equal("Dave,Carol,Bob", Run((QueryObject<User>)serializer.ReadObject(stream)));
        }

        class Db : DbContext
        {
            /// <summary>
            /// The connection is never opened; turning the query into a string only needs the
            /// compiled model.
            /// </summary>
            public Db(DbCompiledModel model) : base(new System.Data.SqlClient.SqlConnection(), model, true) { }
            public DbSet<Item> Items { get; set; }
        }

        [Fact]
        public void FilterAndSortTranslateToSqlInEF6()
        {
            // With no initializer, EF does not try to create or check a database.
            Database.SetInitializer<Db>(null);
            var builder = new DbModelBuilder();
            builder.Entity<Item>();
            var q = new QueryObject<Item>(WhereLinkType.Or);
            q.Where(x => x.N).In(new List<int?> { 1, 2 });
            // The root is linked with Or, so a row passes on either the N list or the date range.
            // Excluding the start of the range yields a strict "[D] >" in the SQL.
            q.GetWhereStatement().Where(x => x.D).Between(Day(2000), Day(2001), false, true);
            q.OrderBy(x => x.G).Type = OrderType.DESC;
            using (var db = new Db(builder.Build(new DbProviderInfo("System.Data.SqlClient", "2008")).Compile()))
            {
                // ToString on the EF6 query returns the generated SQL, which the asserts search.
                string sql = q.OrderCondition.Sort(db.Items.Where(q.WhereCondition.GetExpression())).ToString();
                Assert.Contains("[N] IN (1, 2)", sql);
                Assert.Contains("[D] > ", sql);
                Assert.Contains("ORDER BY [Extent1].[G] DESC", sql);
            }
        }
    }
}
