/*
 * Builds five users in memory, describes a filter and a sort with QueryObject, prints the filter
 * expression, then applies it through LINQ to Objects. If the conditions mean what the comments
 * say, Bob, Carol and Dave pass, and the sort prints Dave, Carol, then Bob.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELBENIX.Framework.DataAccess.Query.Base;
using TELBENIX.Framework.DataAccess.Query.Client;
using WindowsTest;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            var users = new List<User>
            {
                new User { Name = "Alice", Value = 10, Birthday = new DateTime(1980, 6, 15), Dept = "Dev" },
                new User { Name = "Bob", Value = 20, Birthday = new DateTime(1985, 6, 15), Dept = "Ops" },
                new User { Name = "Carol", Value = 30, Birthday = new DateTime(1990, 6, 15), Dept = "Dev" },
                new User { Name = "Dave", Value = 40, Birthday = new DateTime(1995, 6, 15), Dept = "Dev" },
                new User { Name = "Eve", Value = 50, Birthday = new DateTime(2000, 6, 15), Dept = "Ops" },
            };

            // Value >= 20 and born before 2000, and (in Dev or named Bob)
            var query = new QueryObject<User>();
            // Bob's Value of 20 is exactly the bound, so the second argument decides whether Bob
            // stays.
            query.Where(u => u.Value).GreaterThan(20, true);
            // Eve, born in 2000, falls after this bound.
            query.Where(u => u.Birthday).LessThan(new DateTime(2000, 1, 1));
            var either = query.GetWhereStatement(WhereLinkType.Or);
            either.Where(u => u.Dept).Equal("Dev");
            either.Where(u => u.Name).In(new List<string> { "Bob" });

            // Dept ascending, then Value descending
            query.OrderBy(u => u.Dept);
            // The key added second only orders users that the Dept key leaves tied: Dave before
            // Carol within Dev.
            query.OrderBy(u => u.Value).Type = OrderType.DESC;

            Console.WriteLine("Filter: " + query.WhereCondition.GetExpression());
            var result = query.OrderCondition.Sort(users.AsQueryable().Where(query.WhereCondition.GetExpression()));
            foreach (var user in result)
            {
                // Name padded left to 6, Dept to 4, Value right-aligned in 3.
                Console.WriteLine("{0,-6} {1,-4} {2,3} {3:yyyy-MM-dd}", user.Name, user.Dept, user.Value, user.Birthday);
            }
        }
    }
}
