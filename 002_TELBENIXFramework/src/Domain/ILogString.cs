/*
 * Contract for objects that can render themselves as a log string.
 */
namespace TELBENIX.Framework.Domain
{
   public interface ILogString
    {
         string ToLogString();
    }
}
