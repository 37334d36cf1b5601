/*
 * Exercises domain object validation, the two validators and the Ioc container. The DomainObject
 * subclasses combine data annotation attributes with an overridden Validation hook. A broken
 * attribute makes IsValid throw a Warning, while a failing hook makes it return false, and both
 * leave the message in ErrorMsg. DomainCollection is checked for keeping one object per type and
 * reporting the first invalid member. The Ioc tests expect a Clock resolved by type or by name to
 * be one shared instance, and IGreeter to need a name to pick an implementation.
 */
using System.ComponentModel.DataAnnotations;
using TELBENIX.Framework.Domain;
using TELBENIX.Framework.Exceptions;
using TELBENIX.Framework.Validation;
using TELBENIX.Framework.Validation.DataAnnotation;
using Xunit;

namespace TELBENIX.Framework.Tests
{
    public class ValidationTests
    {
        /// <summary>
        /// Each attribute carries a short ErrorMessage so tests can tell which rule failed; Reject
        /// drives the custom rule.
        /// </summary>
        public class Order : DomainObject
        {
            [Required(ErrorMessage = "name")]
            public string Name { get; set; }
            [StringLength(5, ErrorMessage = "code")]
            public string Code { get; set; }
            [Range(1, 10, ErrorMessage = "qty")]
            public int Qty { get; set; }
            public string Reject { get; set; }

            /// <summary>
            /// Passes when Reject is null; otherwise puts Reject into the message and returns
            /// false.
            /// </summary>
            protected override bool Validation(ref string errorrMsg)
            {
                if (Reject == null) return true;
                errorrMsg = Reject;
                return false;
            }

            /// <summary>
            /// Name is set, Code has 1 character (limit 5) and Qty is 1 (range 1 to 10), so only
            /// reject decides validity.
            /// </summary>
            public static Order Valid(string reject = null)
            {
                return new Order { Name = "n", Code = "c", Qty = 1, Reject = reject };
            }
        }

        public class Note : DomainObject
        {
            public string Reject { get; set; }

            /// <summary>
            /// Writes Reject into the message even when it passes, in which case the message is
            /// null.
            /// </summary>
            protected override bool Validation(ref string errorrMsg)
            {
                errorrMsg = Reject;
                return Reject == null;
            }
        }

        /// <summary>
        /// Not a DomainObject; it is validated directly by the two validators.
        /// </summary>
        public class Contact
        {
            [Required(ErrorMessage = "name")]
            public string Name { get; set; }
            [Range(1, 10, ErrorMessage = "qty")]
            public int Qty { get; set; }
        }

        [Fact]
        public void ValidDomainObjectPasses()
        {
            var order = Order.Valid();
            Assert.True(order.IsValid);
            // A valid object reports an empty string, not null.
            Assert.Equal("", order.ErrorMsg);
        }

        [Theory]
        [InlineData(null, "c", 1, "name")]
        [InlineData("n", "123456", 1, "code")]
        [InlineData("n", "c", 11, "qty")]
        public void BrokenAttributeRuleThrowsWarning(string name, string code, int qty, string message)
        {
            var order = new Order { Name = name, Code = code, Qty = qty };
            // IsValid is a property, so it is read inside a lambda for Assert.Throws to catch the
            // Warning.
            var warning = Assert.Throws<Warning>(() => order.IsValid);
            Assert.Equal(message, warning.Reason);
            Assert.Equal(message, order.ErrorMsg);
        }

        [Fact]
        public void FailingCustomRuleReturnsFalseWithItsMessage()
        {
            var order = Order.Valid("rejected");
            Assert.False(order.IsValid);
            Assert.Equal("rejected", order.ErrorMsg);
        }

        [Fact]
        public void CollectionReportsFirstInvalidAndKeepsOnePerType()
        {
            var first = Order.Valid("order bad");
            // Three items are added but Count is 2: the second Order is not kept and the first
            // stays, as Assert.Same shows.
            var domains = new DomainCollection { first, Order.Valid(), new Note { Reject = "note bad" } };
            Assert.Equal(2, domains.Count);
            Assert.Same(first, domains.Get<Order>());
            Assert.False(domains.IsValid);
            Assert.Equal("order bad", domains.ErrorMsg);
            // Once the first Order passes, the Note's message is reported instead, so members are
            // checked in order.
            first.Reject = null;
            Assert.False(domains.IsValid);
            Assert.Equal("note bad", domains.ErrorMsg);
        }

        [Theory]
        [InlineData(false, "n", 5, "")]
        [InlineData(false, null, 0, "name")]
        [InlineData(false, "n", 0, "qty")]
        [InlineData(true, "n", 5, "")]
        [InlineData(true, null, 0, "name")]
        [InlineData(true, "n", 0, "qty")]
        public void ValidatorsReportFirstFailure(bool dataAnnotation, string name, int qty, string message)
        {
            var validation = dataAnnotation ? new DataAnnotationValidation() : ValidationFactory.CreateValidation();
            var result = validation.Validate(new Contact { Name = name, Qty = qty });
            // IsValid is expected true exactly when the expected message is empty.
            Assert.Equal(message == "", result.IsValid);
            Assert.Equal(message, result.ErrorMsg);
        }
    }

    public class IocTests
    {
        public interface IGreeter { }
        public class HelloGreeter : IGreeter { }
        public class HiGreeter : IGreeter { }
        public class Clock { }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("  ")]
        [InlineData("clock")]
        public void CreatesConfiguredSingletonByTypeOrName(string name)
        {
            // Null, empty, blank and "clock" all return the same instance as the unnamed call.
            var clock = Ioc.Create<Clock>(name);
            Assert.IsType<Clock>(clock);
            Assert.Same(Ioc.Create<Clock>(), clock);
        }

        [Fact]
        public void NameTellsImplementationsApartAndTypeAloneFails()
        {
            Assert.IsType<HelloGreeter>(Ioc.Create<IGreeter>("hello"));
            Assert.IsType<HiGreeter>(Ioc.Create<IGreeter>("hi"));
            // With two IGreeter implementations, asking by type alone throws
            // InvalidOperationException or a subclass of it.
            Assert.ThrowsAny<System.InvalidOperationException>(() => Ioc.Create<IGreeter>());
        }
    }
}
