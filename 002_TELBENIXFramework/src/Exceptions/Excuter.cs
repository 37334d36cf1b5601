/*
 * Runs a delegate and turns its outcome into an ExcuteResult instead of letting exceptions escape.
 * Success sets IsSuccess, and for functions also Result. Any exception gives a failed result that
 * holds the exception and a message.
 */
namespace TELBENIX.Framework.Exceptions
{
    using System;

    /// <summary>
    /// 异常处理执行过程类
    /// </summary>
    public class Excuter
    {
        /// <summary>
        /// 尝试执行 ， 参数为有返回值方法
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="fun"></param>
        /// <returns></returns>
        public static ExcuteResult<TResult> TryRun<TResult>(Func<TResult> fun)
        {
            try
            {
                TResult result = fun(); 
                return new ExcuteResult<TResult>(){ IsSuccess = true, Result = result }; 
            }
            catch (Warning ex)
            {
                // Warning is caught before the general clause, so its own message is reported as
                // written rather than the message of an inner exception.
                return new ExcuteResult<TResult>() { IsSuccess = false, ErrorMessage = ex.Message, Exception = ex };
            }
            catch (Exception ex)
            {
                // Other exceptions report the innermost exception's message but keep the outer
                // exception: a TargetInvocationException wrapping an ArgumentException shows the
                // ArgumentException's text.
                return new ExcuteResult<TResult>() { IsSuccess = false, ErrorMessage = ex.GetBaseException().Message, Exception = ex }; 
            }
        }

        /// <summary>
        /// 尝试执行 ，参数为无返回值方法
        /// </summary>
        /// <param name="fun"></param>
        /// <returns></returns>
        public static ExcuteResult TryRun(Action fun)
        {
            try
            {
                 fun();
                 return new ExcuteResult() { IsSuccess = true, };
            }
            catch (Warning ex)
            {
                return new ExcuteResult() { IsSuccess = false, ErrorMessage = ex.Message, Exception = ex };
            }
            catch (Exception ex)
            {
                return new ExcuteResult() { IsSuccess = false, ErrorMessage = ex.GetBaseException().Message, Exception = ex };
            }
        }
    }
}
